using System;
using System.Windows.Forms;

namespace SimplePictureViewer
{
    public partial class frmBookmarksOrganize : Form
    {
        // The 100 bookmark slots; an empty path marks a free slot. Filled by the caller before
        // ShowDialog and read back when bSaveChanges is set.
        public string[] BookmarkNames = new string[100];
        public string[] BookmarkPaths = new string[100];
        public bool bSaveChanges = false;

        public frmBookmarksOrganize()
        {
            InitializeComponent();
        }

        private void frmBookmarksOrganize_Load(object sender, EventArgs e)
        {
            FillList(-1);
        }

        /// <summary>
        /// Lists every used slot in slot order; each item's Tag holds its slot number. The item
        /// of slot selectSlot is selected afterwards.
        /// </summary>
        private void FillList(int selectSlot)
        {
            listViewBookmarks.Items.Clear();
            for (int i = 0; i < 100; i++)
            {
                if (!String.IsNullOrEmpty(BookmarkPaths[i]))
                {
                    ListViewItem item = new ListViewItem(new string[] { BookmarkNames[i], BookmarkPaths[i] });
                    item.Tag = i;
                    listViewBookmarks.Items.Add(item);
                    if (i == selectSlot)
                    {
                        item.Selected = true;
                        item.EnsureVisible();
                    }
                }
            }
        }

        /// <summary>
        /// Index in the list of the selected item, or -1 when nothing is selected.
        /// </summary>
        private int SelectedIndex()
        {
            if (listViewBookmarks.SelectedIndices.Count == 0)
            {
                return -1;
            }
            return listViewBookmarks.SelectedIndices[0];
        }

        private int SlotAt(int index)
        {
            return (int)listViewBookmarks.Items[index].Tag;
        }

        private void SwapSlots(int a, int b)
        {
            string name = BookmarkNames[a];
            string path = BookmarkPaths[a];
            BookmarkNames[a] = BookmarkNames[b];
            BookmarkPaths[a] = BookmarkPaths[b];
            BookmarkNames[b] = name;
            BookmarkPaths[b] = path;
        }

        private void listViewBookmarks_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = SelectedIndex();
            if (index != -1)
            {
                textBoxName.Text = BookmarkNames[SlotAt(index)];
            }
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex();
            if (index == -1) return;
            int slot = SlotAt(index);
            BookmarkNames[slot] = textBoxName.Text;
            FillList(slot);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex();
            if (index == -1) return;
            int slot = SlotAt(index);
            BookmarkNames[slot] = "";
            BookmarkPaths[slot] = "";
            textBoxName.Text = "";
            FillList(-1);
        }

        /// <summary>
        /// Swaps the selected bookmark with the used slot listed above it.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex();
            if (index < 1) return;
            int other = SlotAt(index - 1);
            SwapSlots(SlotAt(index), other);
            FillList(other);
        }

        /// <summary>
        /// Swaps the selected bookmark with the used slot listed below it.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex();
            if (index == -1 || index >= listViewBookmarks.Items.Count - 1) return;
            int other = SlotAt(index + 1);
            SwapSlots(SlotAt(index), other);
            FillList(other);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            bSaveChanges = true;
        }
    }
}
