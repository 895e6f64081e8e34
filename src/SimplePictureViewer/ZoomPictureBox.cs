using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SimplePictureViewer
{
	/// <summary>
	/// Paints Image scaled to ImageWidth x ImageHeight at (WidthOffset, HeightOffset) on its
	/// BackColor. frmView does all zoom and scroll arithmetic and only sets these values.
	/// </summary>
	class ZoomPictureBox : ScrollableControl
	{
		private Image image;

		public int ImageWidth;
		public int ImageHeight;
		public int WidthOffset;
		public int HeightOffset;
		public int CurrentPage;
		public bool isImageSmallerThanWindow;
		public bool isScrollOperation;
		public bool Fullscreen;
		public InterpolationMode InterpolationMode = InterpolationMode.HighQualityBicubic;

		public ZoomPictureBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}//end constructor

		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
				Invalidate();
			}
		}//end Image

		// The arrow keys scroll the image in frmView_KeyDown instead of moving the focus.
		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
		}//end IsInputKey

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			Rectangle visible = Rectangle.Intersect(new Rectangle(WidthOffset, HeightOffset, ImageWidth, ImageHeight), ClientRectangle);
			if(image != null && !visible.IsEmpty)
			{
				try
				{
					// Only a copy of the visible part is drawn: libgdiplus (Mono) corrupts its heap
					// when a bitmap it has drawn is rotated later, and frmView rotates Image in place.
					// Its Clone keeps a JPEG's or BMP's 24bpp format, which Mono's double buffer does not
					// draw unscaled over the whole control: new Bitmap makes the copy 32bpp ARGB.
					float scaleX = (float)image.Width / ImageWidth;
					float scaleY = (float)image.Height / ImageHeight;
					Rectangle source = Rectangle.Intersect(new Rectangle(0, 0, image.Width, image.Height), Rectangle.FromLTRB(
						(int)((visible.Left - WidthOffset) * scaleX), (int)((visible.Top - HeightOffset) * scaleY),
						(int)Math.Ceiling((visible.Right - WidthOffset) * scaleX), (int)Math.Ceiling((visible.Bottom - HeightOffset) * scaleY)));
					using(Bitmap clone = ((Bitmap)image).Clone(source, PixelFormat.Format32bppArgb))
					using(Bitmap part = new Bitmap(clone))
					{
						e.Graphics.InterpolationMode = InterpolationMode;
						e.Graphics.DrawImage(part, new RectangleF(WidthOffset + source.X / scaleX, HeightOffset + source.Y / scaleY, source.Width / scaleX, source.Height / scaleY));
					}
				}
				catch(ArgumentException)
				{
					// frmView disposes the image before a delete or loading the next one, and sets
					// the new one only afterwards: a disposed image is not drawn.
				}
			}
			isScrollOperation = false;
			base.OnPaint(e);
		}//end OnPaint
	}//end class ZoomPictureBox
}//end namespace
