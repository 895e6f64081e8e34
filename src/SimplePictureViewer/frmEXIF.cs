using System;
using System.Windows.Forms;

namespace SimplePictureViewer
{
    public partial class frmEXIF : Form
    {
        // Set by the caller after construction and before ShowDialog.
        public bool bReadOnly = false;
        public bool bIsArchive = false;
        public bool bIsJPG = false;
        // True only when the dialog was left with Save.
        public bool bSaveUserComment = false;

        public frmEXIF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load because the flags are set after the constructor. Only a JPEG outside
        /// an archive gets an editable comment and an enabled Save button.
        /// </summary>
        private void frmEXIF_Load(object sender, EventArgs e)
        {
            if (bIsJPG && !bReadOnly && !bIsArchive)
            {
                textBox1.ReadOnly = false;
                buttonSave.Enabled = true;
                labelInfo.Text = "";
            }
            else
            {
                textBox1.ReadOnly = true;
                buttonSave.Enabled = false;
                if (bIsArchive)
                {
                    labelInfo.Text = "Comments can't be saved in archived files.";
                }
                else if (!bIsJPG)
                {
                    labelInfo.Text = "Comments can only be saved in JPEG files.";
                }
                else
                {
                    labelInfo.Text = "Comments can't be saved in this file.";
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            bSaveUserComment = true;
        }
    }
}
