using System;
using System.Windows.Forms;

namespace SimplePictureViewer
{
    public partial class frmSlideshow : Form
    {
        public frmSlideshow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The delay is shown and returned in milliseconds, so a value set here comes back
        /// unchanged from GetDelay.
        /// </summary>
        public void SetDelay(int ms)
        {
            numericUpDownDelay.Value = ms;
        }

        public int GetDelay()
        {
            return (int)numericUpDownDelay.Value;
        }

        public void SetFullscreen(bool fullscreen)
        {
            checkBoxFullscreen.Checked = fullscreen;
        }

        public bool GetFullscreen()
        {
            return checkBoxFullscreen.Checked;
        }

        public void SetRepeat(bool repeat)
        {
            checkBoxRepeat.Checked = repeat;
        }

        public bool GetRepeat()
        {
            return checkBoxRepeat.Checked;
        }
    }
}
