/*
 * Shows a message that closes itself: the caller sets caption, text, size and delay before showing
 * the form, showing starts the timer, and its first tick closes it.
 */
using System;
using System.Windows.Forms;

namespace SimplePictureViewer
{
    public partial class frmMessage : Form
    {
        public frmMessage()
        {
            InitializeComponent();
        }

        public void SetCaption(string caption)
        {
            Text = caption;
        }

        public void SetMessage(string message)
        {
            labelMessage.Text = message;
        }

        /// <summary>
        /// The form closes itself this many milliseconds after it is shown.
        /// </summary>
        public void SetInterval(int ms)
        {
            timerClose.Interval = ms;
        }

        public void SetWidth(int width)
        {
            Width = width;
        }

        public void SetHeight(int height)
        {
            Height = height;
        }

        /// <summary>
        /// Started on Shown, so the delay counts from when the message is visible; without
        /// SetInterval it is 1000 ms.
        /// </summary>
        private void frmMessage_Shown(object sender, EventArgs e)
        {
            timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            Close();
        }
    }
}
