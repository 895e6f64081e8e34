using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DirectoryInfo = Alphaleonis.Win32.Filesystem.DirectoryInfo;
using FileInfo = Alphaleonis.Win32.Filesystem.FileInfo;

namespace SimplePictureViewer
{
	/// <summary>
	/// The file browser with its preview pane: the main window.
	/// </summary>
	public partial class frmPreview : Form
	{
		private Settings settings;
		private FileBrowser filebrowser;
		private ListViewSorter sorter;
		private Bookmarks bookmarks;
		private int SortColumn, SortOrder;
		// The archive being listed, or "" while a folder is listed.
		private string ArchiveFilename;

		public frmPreview()
		{
			InitializeComponent();
			settings = Settings.Instance;
			settings.Load();
			ArchiveFilename = "";

			// Index 0 is the parent-folder icon; archive members use the two named icons. Blank
			// placeholders, as there is no icon art.
			imageList1.Images.Add("icon_parent.ico", new Bitmap(16, 16));
			imageList1.Images.Add("icon_default.ico", new Bitmap(16, 16));
			imageList1.Images.Add("icon_image.ico", new Bitmap(16, 16));

			filebrowser = new FileBrowser();
			filebrowser.SetImageList(imageList1);
			filebrowser.SetListView(listView1);
			filebrowser.SetLabel(labelPath);
			filebrowser.SetToolStripLabel(toolStripStatusLabelFiles);

			sorter = new ListViewSorter();
			listView1.ListViewItemSorter = sorter;

			// One item per bookmark slot; Bookmarks.FillMenu reads the slot from the name's
			// characters 17-18 and hides the empty ones.
			for(int i = 0; i < 100; i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Name = "toolStripMenuItem" + i.ToString("00");
				item.Tag = "bookmark";
				toolStripDropDownButtonBookmarks.DropDownItems.Add(item);
			}
			bookmarks = new Bookmarks();
			bookmarks.FillMenu(toolStripDropDownButtonBookmarks);

			Bounds = new Rectangle(settings.FormLocationX, settings.FormLocationY, settings.FormWidth, settings.FormHeight);
		}//end constructor

		/// <summary>
		/// Lists the file given on the command line (as the file associations pass it) with the
		/// file selected and shown, else the last folder.
		/// </summary>
		private void frmPreview_Shown(object sender, EventArgs e)
		{
			// Set once the window has its size, so that layout doesn't move it again.
			splitContainer1.SplitterDistance = settings.SplitterDistance;
			string[] arguments = Environment.GetCommandLineArgs();
			if(arguments.Length > 1 && new FileInfo(arguments[1]).Exists)
			{
				FileInfo fi = new FileInfo(arguments[1]);
				ShowDirectoryWithFileSelected(fi.DirectoryName, fi.Name, false, true);
			}
			else
			{
				ShowDirectory(settings.LastDirectory);
			}
		}//end shown

		private void ShowDirectory(string directory)
		{
			ArchiveFilename = "";
			filebrowser.ShowDirectory(directory);
		}//end show directory

		private void ShowArchiveDirectory(string archive)
		{
			ArchiveFilename = archive;
			filebrowser.ShowArchiveDirectory(archive);
		}//end show archive directory

		/// <summary>
		/// Lists a folder (or an archive) and selects the file (or member) named file; when open
		/// is set, opens it as a double-click would.
		/// </summary>
		public void ShowDirectoryWithFileSelected(string directory, string file, bool isArchive, bool open)
		{
			if(isArchive)
			{
				ShowArchiveDirectory(directory);
			}
			else
			{
				ShowDirectory(directory);
			}
			foreach(ListViewItem item in listView1.Items)
			{
				if(item.Tag.ToString().EndsWith("file") && item.Text.Equals(file))
				{
					listView1.SelectedItems.Clear();
					item.Selected = true;
					item.Focused = true;
					item.EnsureVisible();
					if(open)
					{
						OpenItem(item);
					}
					return;
				}
			}
		}//end show directory with file selected

		/// <summary>
		/// Folders, drives and special folders are listed, archives are listed with their members,
		/// and images open in the viewer over the list's viewable files while this window hides.
		/// </summary>
		private void OpenItem(ListViewItem item)
		{
			string tag = item.Tag.ToString();
			if(tag.Equals("directory") || tag.Equals("drive") || tag.Equals("specialfolder"))
			{
				ShowDirectory(item.Name);
			}
			else if(tag.Equals("file") && Utils.isArchiveFile(item.Name))
			{
				ShowArchiveDirectory(item.Name);
			}
			else if(tag.EndsWith("file") && Utils.isViewableFile(item.Name))
			{
				ArrayList list = new ArrayList();
				foreach(ListViewItem i in listView1.Items)
				{
					if(i.Tag.ToString().EndsWith("file") && Utils.isViewableFile(i.Name))
					{
						list.Add(i.Name);
					}
				}
				frmView view = new frmView();
				view.SetPreviewForm(this);
				view.SetFileList(list, item.Name, tag.Equals("archivefile"), ArchiveFilename);
				view.Show();
				view.ShowImage(item.Name, 1);
				Hide();
			}
		}//end open item

		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			if(listView1.SelectedItems.Count > 0)
			{
				OpenItem(listView1.SelectedItems[0]);
			}
		}

		private void listView1_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return && listView1.SelectedItems.Count > 0)
			{
				e.Handled = true;
				OpenItem(listView1.SelectedItems[0]);
			}
		}

		/// <summary>
		/// A click sorts by that column; a second click on the same column reverses the order.
		/// </summary>
		private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if(e.Column == SortColumn)
			{
				SortOrder = 1 - SortOrder;
			}
			else
			{
				SortColumn = e.Column;
				SortOrder = 0;
			}
			sorter.SetSortColumn(SortColumn);
			sorter.SetSortOrder(SortOrder);
			listView1.Sort();
		}//end column click

		/// <summary>
		/// Shows the selected image (copied, so the file is not kept locked), or a PDF's first
		/// page while PDF support is on.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			Image old = pictureBoxPreview.Image;
			pictureBoxPreview.Image = null;
			if(old != null)
			{
				old.Dispose();
			}
			if(listView1.SelectedItems.Count == 0 || !listView1.SelectedItems[0].Tag.ToString().Equals("file"))
			{
				return;
			}
			string name = listView1.SelectedItems[0].Name;
			if(Utils.isPDFFile(name))
			{
				if(settings.SupportPDF)
				{
					pictureBoxPreview.Image = QuickPDFWrapper.Instance.GetPreviewImage(name);
				}
			}
			else if(Utils.isViewableFile(name))
			{
				try
				{
					using(System.IO.FileStream stream = new FileInfo(name).OpenRead())
					using(Image image = Image.FromStream(stream))
					{
						pictureBoxPreview.Image = new Bitmap(image);
					}
				}
				catch
				{
					pictureBoxPreview.Image = null;
				}
			}
		}//end selected index changed

		private void toolStripDropDownButtonBookmarks_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			switch(e.ClickedItem.Tag.ToString())
			{
				case "add":
					if(!bookmarks.AddBookmark(new DirectoryInfo(labelPath.Text).Name, labelPath.Text))
					{
						MessageBox.Show("All 100 bookmarks are in use.", "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case "organize":
					bookmarks.OrganizeBookmarks();
					break;
				case "bookmark":
					string path = settings.BookmarkPaths[Convert.ToInt32(e.ClickedItem.Name.Substring(17, 2))];
					if(Utils.isArchiveFile(path) && new FileInfo(path).Exists)
					{
						ShowArchiveDirectory(path);
					}
					else
					{
						ShowDirectory(path);
					}
					break;
			}
			bookmarks.FillMenu(toolStripDropDownButtonBookmarks);
		}//end bookmarks clicked

		/// <summary>
		/// A file handed over by a second running copy, while this window is the visible one.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if((m.Msg == WindowsMessage.WM_SPV_SHOWFILE) && (Visible == true) && Clipboard.ContainsText(TextDataFormat.UnicodeText))
			{
				string path = Clipboard.GetText(TextDataFormat.UnicodeText);
				Clipboard.Clear();
				FileInfo fi = new FileInfo(path);
				if(WindowState == FormWindowState.Minimized)
				{
					WindowState = FormWindowState.Normal;
				}
				ShowDirectoryWithFileSelected(fi.DirectoryName, fi.Name, false, true);
			}
			base.WndProc(ref m);
		}//end WndProc

		private void frmPreview_FormClosing(object sender, FormClosingEventArgs e)
		{
			Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			settings.FormLocationX = bounds.X;
			settings.FormLocationY = bounds.Y;
			settings.FormWidth = bounds.Width;
			settings.FormHeight = bounds.Height;
			settings.SplitterDistance = splitContainer1.SplitterDistance;
			// Inside an archive, the archive's folder is the one to come back to.
			settings.LastDirectory = ArchiveFilename.Equals("") ? labelPath.Text : new FileInfo(ArchiveFilename).DirectoryName;
			settings.FirstRun = "0";
			settings.Save();
		}//end form closing
	}//end class frmPreview
}//end namespace
