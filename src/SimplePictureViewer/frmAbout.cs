/*
 * Shows the about dialog, with the version number read from the running assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SimplePictureViewer
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
