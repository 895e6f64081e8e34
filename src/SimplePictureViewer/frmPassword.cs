/*
 * Asks for a password; after an OK result the caller reads textBoxPassword.
 */
using System;
using System.Windows.Forms;

namespace SimplePictureViewer
{
    public partial class frmPassword : Form
    {
        public frmPassword()
        {
            InitializeComponent();
        }
    }
}
