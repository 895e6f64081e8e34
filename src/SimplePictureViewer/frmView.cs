/*
 * Shows images one at a time from a list handed over by a browser form, either plain files or
 * members of an archive read with SevenZip, in a window or in fullscreen. SetPreviewForm and
 * SetFileList must run before ShowImage. After that, filelist, currentfile and filecount drive all
 * navigation from keys, toolbar, context menu and the slideshow timer, and each of these ends in
 * ShowImage. ShowImage loads through GetImage, applies the EXIF orientation, computes a fitting
 * zoom and offsets, and hands the image, its scaled size and its offsets to ZoomPictureBox for
 * drawing. ChangeZoom and the scroll methods later change only that size and those offsets.
 * Closing the form hands the current file back to the browser form, unless a WM_SPV_SHOWFILE
 * message has already done so.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SevenZip;
using File = Alphaleonis.Win32.Filesystem.File;
using FileInfo = Alphaleonis.Win32.Filesystem.FileInfo;

namespace SimplePictureViewer
{
	/// <summary>
	/// View images.
	/// </summary>
	public class frmView : Form
	{
		/// <summary>
		/// Created in the constructor and docked over the client area. The form steers it through
		/// ImageWidth/ImageHeight, the scaled size of the image, and WidthOffset/HeightOffset, the
		/// image's top-left corner in client coordinates, which goes negative once the image is
		/// scrolled.
		/// </summary>
		private ZoomPictureBox zoomPicBox;
		/// <summary>
		/// Browser form that is shown again when this form closes or receives WM_SPV_SHOWFILE. It
		/// must be set through SetPreviewForm before either of these can happen.
		/// </summary>
		private frmPreview preview;
		private bool isFullscreen, isArchiveFile;
		/// <summary>
		/// Path of the archive when isArchiveFile is true. The entries of filelist are then member
		/// names inside this archive, not file system paths.
		/// </summary>
		private string ArchiveFilename;
		/// <summary>
		/// Private copy of the caller's list. Deleting removes entries here only, so the caller's
		/// list is left alone.
		/// </summary>
		private ArrayList filelist;
		/// <summary>
		/// currentfile is a zero-based index into filelist and filecount mirrors filelist.Count.
		/// currentpage is the one-based page of a multi-page file.
		/// </summary>
		private int filecount, currentfile, currentpage;
		/// <summary>
		/// filename is the path or member name now shown and is reused when zooming to fit reloads
		/// it. directory comes from SetFileList and is what the browser opens when the list has
		/// become empty.
		/// </summary>
		private string filename, directory;
		/// <summary>
		/// Image owned by this form and shared with zoomPicBox.Image. It is disposed before each
		/// reload and on close.
		/// </summary>
		private Image image;
		/// <summary>
		/// Zoom in percent. It is set by the fit computation in
		/// ShowImageWindow/ShowImageFullscreen, or by ChangeZoom clamped to 10..1000, and serves as
		/// the old factor for the next zoom step.
		/// </summary>
		private int currentzoom;
		/// <summary>
		/// MinWidth/MinHeight are the smallest client size in window mode. The Standard offsets are
		/// the top-left limits the image may not scroll past: the toolbar height in a window, 0 in
		/// fullscreen. ScrollOffset divides the image size to give the arrow-key scroll step.
		/// </summary>
		private int MinHeight, MinWidth, InterpolationMode, StandardHeightOffset, StandardWidthOffset,StatusStripHeight, ScrollOffset;
		/// <summary>
		/// Drag-scroll state: set on left button down, cleared on left button up, and
		/// MouseCurrentX/Y hold the last pointer position seen while dragging.
		/// </summary>
		private bool isMouseScrolling;
		private int MouseCurrentX, MouseCurrentY;
		private bool isSlideshow;
		/// <summary>
		/// Milliseconds between slideshow images, copied into timerSlideshow.Interval when a
		/// slideshow starts.
		/// </summary>
		private int SlideshowDelay;
		private bool RepeatSlideshow;
	    /// <summary>
	    /// Set only by WndProc so that the FormClosing handler skips its own handover to the
	    /// browser form, which WndProc has already done.
	    /// </summary>
	    private bool DontDoFormClosing;
	    /// <summary>
	    /// Cursor auto-hide in fullscreen: timerMouseHide compares the time since LastMouseMove
	    /// against HideMouseTimeout, and isMouseHidden keeps Cursor.Hide/Show calls paired.
	    /// </summary>
	    private TimeSpan HideMouseTimeout;
	    private DateTime LastMouseMove;
	    private bool isMouseHidden;
		/// <summary>
		/// Archive passwords looked up by archive path. An empty result means the archive is opened
		/// without a password.
		/// </summary>
		private PasswordCache pwcache;
		private Settings settings;

		/// <summary>
		/// Arrow-key directions for ScrollImage. left and up move the image toward its left or top
		/// edge by raising the offset.
		/// </summary>
		private enum ScrollDirection
		{
			left, right, up, down
		}

		/// <summary>
		/// Values for the shell's SHFileOperation: FO_DELETE selects deletion, FOF_ALLOWUNDO sends
		/// the file to the recycle bin, and FOF_NOCONFIRMATION suppresses the shell's own prompt,
		/// since DeleteFile asks on its own.
		/// </summary>
		private const int
			FO_DELETE = 3,
			FOF_ALLOWUNDO = 0x40,
			FOF_NOCONFIRMATION = 0x0010;

	    /// <summary>
	    /// Managed mirror of the shell's SHFILEOPSTRUCT. Field order and marshalling must match the
	    /// native layout, and pFrom must be a list ending in two null characters.
	    /// </summary>
	    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	    public struct SHFILEOPSTRUCT64
	    {
	        public IntPtr hwnd;
	        [MarshalAs(UnmanagedType.U4)]
	        public int wFunc;
	        public string pFrom;
	        public string pTo;
	        public short fFlags;
	        [MarshalAs(UnmanagedType.Bool)]
	        public bool fAnyOperationsAborted;
	        public IntPtr hNameMappings;
	        public string lpszProgressTitle;
	    }

	    /// <summary>
	    /// Entry point used only by DeleteFile. A non-zero return is treated as failure.
	    /// </summary>
	    [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto)]
	    private static extern int SHFileOperation64(ref SHFILEOPSTRUCT64 FileOp);

		/// <summary>
		/// Container for the components that InitializeComponent builds with it (context menu and
		/// timers). It is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private StatusStrip statusStrip1;
		private ToolStrip toolStrip1;
		private ToolStripStatusLabel toolStripStatusLabelFileCount;
		private ToolStripStatusLabel toolStripStatusLabelZoom;
		private ToolStripStatusLabel toolStripStatusLabelSize;
		private ToolStripStatusLabel toolStripStatusLabelFilename;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem toolStripMenuItemReturn;
		private ToolStripMenuItem toolStripMenuItemFullscreen;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripMenuItemPrevious;
		private ToolStripMenuItem toolStripMenuItemNext;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem toolStripMenuItemZoomFit;
		private ToolStripMenuItem toolStripMenuItemZoom050;
		private ToolStripMenuItem toolStripMenuItemZoom100;
		private ToolStripMenuItem toolStripMenuItemZoom200;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem toolStripMenuItemEXIF;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem toolStripMenuItemRotate090;
		private ToolStripMenuItem toolStripMenuItemRotate180;
		private ToolStripMenuItem toolStripMenuItemRotate270;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem toolStripMenuItemDelete;
		private ToolStripButton toolStripButtonReturn;
		private ToolStripButton toolStripButtonFullscreen;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripButton toolStripButtonPrevious;
		private ToolStripButton toolStripButtonNext;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton toolStripButtonZoomIn;
		private ToolStripButton toolStripButtonZoomOut;
		private ToolStripButton toolStripButtonZoomFit;
		private ToolStripButton toolStripButtonZoom100;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripButton toolStripButtonRotate90;
		private ToolStripButton toolStripButtonRotate180;
		private ToolStripButton toolStripButtonRotate270;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripButton toolStripButtonEXIF;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripButton toolStripButtonDelete;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripButton toolStripButtonAbout;
		private ToolStripButton toolStripButtonHelp;
		private ToolStripButton toolStripButtonLocation;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripMenuItem toolStripMenuItemWindow;
		private ToolStripButton toolStripButtonConfig;
		private ToolStripDropDownButton toolStripDropDownButtonInterpolation;
		private ToolStripMenuItem toolStripMenuItemIMBilinear;
		private ToolStripMenuItem toolStripMenuItemIMBicubic;
		private ToolStripMenuItem toolStripMenuItemIMHQBilinear;
		private ToolStripMenuItem toolStripMenuItemIMHQBicubic;
		private ToolStripButton toolStripButtonSlideshow;
		private ToolStripSeparator toolStripSeparator13;
		private Timer timerSlideshow;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripSeparator toolStripSeparator15;
		private ToolStripButton toolStripButtonGoFirst;
		private ToolStripButton toolStripButtonGoPrevious;
		private ToolStripButton toolStripButtonGoNext;
		private ToolStripButton toolStripButtonGoLast;
		private ToolStripTextBox toolStripTextBoxCurrent;
		private ToolStripLabel toolStripLabelNoOfPages;
		private Timer timerMouseHide;

		///	<summary>
		/// Constructor 
		///	</summary>
		public frmView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// No image is loaded until ShowImage. FormClosing and ShowImage test image for null
			// before disposing it.
			image = null;

			// In window mode the client area never shrinks below 800 x 555, and smaller images are
			// centred inside it.
			MinHeight = 555;
			MinWidth  = 800;
			// The toolbar sits over the top of the docked picture box, so in a window the image
			// starts this many pixels down. SwitchToFullscreen sets this to 0 and SwitchToWindow
			// restores it.
			StandardHeightOffset = toolStrip1.Height;
			StandardWidthOffset  = 0;
			StatusStripHeight = statusStrip1.Height;
			// Each arrow key moves the image by 1/50 of its scaled size, so a 2000-pixel-wide
			// image moves 40 pixels per press.
			ScrollOffset = 50;
			isMouseScrolling = false;
			isFullscreen = false;
			isArchiveFile = false;
			ArchiveFilename = "";
			isSlideshow = false;
			// Default delay only. StartSlideshow replaces it with the value chosen in the
			// slideshow dialog.
			SlideshowDelay = 1000;
			RepeatSlideshow = false;
		    DontDoFormClosing = false;
		    isMouseHidden = false;
		    // After two seconds without mouse movement the fullscreen cursor is hidden;
		    // timerMouseHide checks this once a second.
		    HideMouseTimeout = TimeSpan.FromSeconds(2);

			pwcache = PasswordCache.Instance;
			settings = Settings.Instance;

			// Page controls stay hidden until ShowImage finds a file with more than one page.
			toolStripTextBoxCurrent.Text = "";
			toolStripLabelNoOfPages.Text  = "";
			toolStripButtonGoFirst.Visible    = false;
			toolStripButtonGoLast.Visible     = false;
			toolStripButtonGoNext.Visible     = false;
			toolStripButtonGoPrevious.Visible = false;
			toolStripLabelNoOfPages.Visible   = false;
			toolStripTextBoxCurrent.Visible   = false;

			// The setting is stored as a string. If it is not numeric, the conversion throws and
			// Bicubic (2) is used.
			try
			{
				InterpolationMode = Convert.ToInt32(settings.InterpolationMode);
			}
			catch
			{
				InterpolationMode = 2;
			}

			// All four items are cleared first so the switch below checks exactly one. A stored
			// value outside 1..4 checks none and leaves the picture box at its default
			// interpolation.
			toolStripMenuItemIMBicubic.Checked = false;
			toolStripMenuItemIMBilinear.Checked = false;
			toolStripMenuItemIMHQBicubic.Checked = false;
			toolStripMenuItemIMHQBilinear.Checked = false;

			// Dynamically create ZoomPictureBox and add it to the Controls collection
			zoomPicBox               = new ZoomPictureBox();
			// Initial offsets place the image below the toolbar. ShowImage recomputes them for
			// each file.
			zoomPicBox.HeightOffset  = StandardHeightOffset;
			zoomPicBox.WidthOffset   = StandardWidthOffset;
			zoomPicBox.BackColor     = System.Drawing.Color.Black;
			zoomPicBox.AutoScroll    = true;
			zoomPicBox.Dock          = System.Windows.Forms.DockStyle.Fill;
			zoomPicBox.Image         = null;
			// Values 1..4 map to the same modes and menu items that the interpolation drop-down
			// writes back to settings.
			switch(InterpolationMode)
			{
				case 1:
					zoomPicBox.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
					toolStripMenuItemIMBilinear.Checked = true;
					break;
				case 2:
					zoomPicBox.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bicubic;
					toolStripMenuItemIMBicubic.Checked = true;
					break;
				case 3:
					zoomPicBox.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
					toolStripMenuItemIMHQBilinear.Checked = true;
					break;
				case 4:
					zoomPicBox.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					toolStripMenuItemIMHQBicubic.Checked = true;
					break;
			}
			zoomPicBox.Location      = new System.Drawing.Point(0, 0);
			zoomPicBox.Name          = "zoomPicBox";
			zoomPicBox.TabIndex      = 1;
			zoomPicBox.Text          = "zoomPicBox";
			// The picture box fills the client area and receives most mouse input, so its events
			// go to the same handlers as the form's. This keeps drag scrolling, double-click
			// fullscreen and the right-click menu working over the image.
			zoomPicBox.MouseUp   += new MouseEventHandler(this.frmView_MouseUp);
			zoomPicBox.MouseDown += new MouseEventHandler(this.frmView_MouseDown);
			zoomPicBox.MouseMove += new MouseEventHandler(this.frmView_MouseMove);
			zoomPicBox.MouseDoubleClick += new MouseEventHandler(this.frmView_MouseDoubleClick);
			zoomPicBox.MouseClick += new MouseEventHandler(this.frmView_MouseClick);
			// Add ZoomPictureBox to the Form's Control Collection
			Controls.Add(zoomPicBox);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true. The image is released
			// in FormClosing instead.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the toolbar, status bar and context menu. Every clickable item gets a Tag string
		/// that the ItemClicked handlers switch on, and separators get "sep" so Tag.ToString()
		/// never sees null on the toolbar. KeyPreview lets frmView_KeyDown see keys before any
		/// control, which is why that handler first checks the page text box. The page text box
		/// accepts at most four digits.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmView));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelFileCount = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelZoom = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelSize = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelFilename = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonReturn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFullscreen = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomFit = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoom100 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSlideshow = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonRotate90 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRotate180 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRotate270 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonEXIF = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonLocation = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonConfig = new System.Windows.Forms.ToolStripButton();
			this.toolStripDropDownButtonInterpolation = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripMenuItemIMBilinear = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemIMBicubic = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemIMHQBilinear = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemIMHQBicubic = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonGoFirst = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonGoPrevious = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonGoNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonGoLast = new System.Windows.Forms.ToolStripButton();
			this.toolStripTextBoxCurrent = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabelNoOfPages = new System.Windows.Forms.ToolStripLabel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemReturn = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFullscreen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemPrevious = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNext = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemZoomFit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemZoom050 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemZoom100 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemZoom200 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemEXIF = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemRotate090 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRotate180 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRotate270 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.timerSlideshow = new System.Windows.Forms.Timer(this.components);
			this.timerMouseHide = new System.Windows.Forms.Timer(this.components);
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFileCount,
            this.toolStripStatusLabelZoom,
            this.toolStripStatusLabelSize,
            this.toolStripStatusLabelFilename});
			this.statusStrip1.Location = new System.Drawing.Point(0, 453);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(794, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabelFileCount
			// 
			this.toolStripStatusLabelFileCount.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabelFileCount.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabelFileCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelFileCount.Name = "toolStripStatusLabelFileCount";
			this.toolStripStatusLabelFileCount.Size = new System.Drawing.Size(56, 17);
			this.toolStripStatusLabelFileCount.Text = "FileCount";
			// 
			// toolStripStatusLabelZoom
			// 
			this.toolStripStatusLabelZoom.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabelZoom.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabelZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelZoom.Name = "toolStripStatusLabelZoom";
			this.toolStripStatusLabelZoom.Size = new System.Drawing.Size(37, 17);
			this.toolStripStatusLabelZoom.Text = "Zoom";
			// 
			// toolStripStatusLabelSize
			// 
			this.toolStripStatusLabelSize.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabelSize.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabelSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelSize.Name = "toolStripStatusLabelSize";
			this.toolStripStatusLabelSize.Size = new System.Drawing.Size(30, 17);
			this.toolStripStatusLabelSize.Text = "Size";
			// 
			// toolStripStatusLabelFilename
			// 
			this.toolStripStatusLabelFilename.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
									| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabelFilename.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabelFilename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelFilename.Name = "toolStripStatusLabelFilename";
			this.toolStripStatusLabelFilename.Size = new System.Drawing.Size(656, 17);
			this.toolStripStatusLabelFilename.Spring = true;
			this.toolStripStatusLabelFilename.Text = "Filename";
			this.toolStripStatusLabelFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonReturn,
            this.toolStripButtonFullscreen,
            this.toolStripSeparator6,
            this.toolStripButtonPrevious,
            this.toolStripButtonNext,
            this.toolStripSeparator7,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomFit,
            this.toolStripButtonZoom100,
            this.toolStripSeparator8,
            this.toolStripButtonSlideshow,
            this.toolStripSeparator13,
            this.toolStripButtonRotate90,
            this.toolStripButtonRotate180,
            this.toolStripButtonRotate270,
            this.toolStripSeparator9,
            this.toolStripButtonEXIF,
            this.toolStripSeparator10,
            this.toolStripButtonLocation,
            this.toolStripSeparator12,
            this.toolStripButtonDelete,
            this.toolStripSeparator11,
            this.toolStripButtonConfig,
            this.toolStripDropDownButtonInterpolation,
            this.toolStripButtonHelp,
            this.toolStripButtonAbout,
            this.toolStripSeparator15,
            this.toolStripButtonGoFirst,
            this.toolStripButtonGoPrevious,
            this.toolStripButtonGoNext,
            this.toolStripButtonGoLast,
            this.toolStripTextBoxCurrent,
            this.toolStripLabelNoOfPages});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(794, 31);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
			// 
			// toolStripButtonReturn
			// 
			this.toolStripButtonReturn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonReturn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReturn.Image")));
			this.toolStripButtonReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonReturn.Name = "toolStripButtonReturn";
			this.toolStripButtonReturn.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonReturn.Tag = "return";
			this.toolStripButtonReturn.Text = "toolStripButton1";
			this.toolStripButtonReturn.ToolTipText = "Return to file browser";
			// 
			// toolStripButtonFullscreen
			// 
			this.toolStripButtonFullscreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFullscreen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFullscreen.Image")));
			this.toolStripButtonFullscreen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFullscreen.Name = "toolStripButtonFullscreen";
			this.toolStripButtonFullscreen.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonFullscreen.Tag = "fullscreen";
			this.toolStripButtonFullscreen.Text = "toolStripButton1";
			this.toolStripButtonFullscreen.ToolTipText = "Switch to fullscreen";
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator6.Tag = "sep";
			// 
			// toolStripButtonPrevious
			// 
			this.toolStripButtonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPrevious.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrevious.Image")));
			this.toolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPrevious.Name = "toolStripButtonPrevious";
			this.toolStripButtonPrevious.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonPrevious.Tag = "previous";
			this.toolStripButtonPrevious.Text = "toolStripButton1";
			this.toolStripButtonPrevious.ToolTipText = "Previous image";
			// 
			// toolStripButtonNext
			// 
			this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNext.Image")));
			this.toolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNext.Name = "toolStripButtonNext";
			this.toolStripButtonNext.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonNext.Tag = "next";
			this.toolStripButtonNext.Text = "toolStripButton1";
			this.toolStripButtonNext.ToolTipText = "Next image";
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator7.Tag = "sep";
			// 
			// toolStripButtonZoomIn
			// 
			this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomIn.Image")));
			this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
			this.toolStripButtonZoomIn.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonZoomIn.Tag = "zoomin";
			this.toolStripButtonZoomIn.Text = "toolStripButton1";
			this.toolStripButtonZoomIn.ToolTipText = "Zoom in";
			// 
			// toolStripButtonZoomOut
			// 
			this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomOut.Image")));
			this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
			this.toolStripButtonZoomOut.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonZoomOut.Tag = "zoomout";
			this.toolStripButtonZoomOut.Text = "toolStripButton1";
			this.toolStripButtonZoomOut.ToolTipText = "Zoom out";
			// 
			// toolStripButtonZoomFit
			// 
			this.toolStripButtonZoomFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomFit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomFit.Image")));
			this.toolStripButtonZoomFit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomFit.Name = "toolStripButtonZoomFit";
			this.toolStripButtonZoomFit.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonZoomFit.Tag = "zoomfit";
			this.toolStripButtonZoomFit.Text = "toolStripButton1";
			this.toolStripButtonZoomFit.ToolTipText = "Zoom to fit";
			// 
			// toolStripButtonZoom100
			// 
			this.toolStripButtonZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoom100.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoom100.Image")));
			this.toolStripButtonZoom100.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoom100.Name = "toolStripButtonZoom100";
			this.toolStripButtonZoom100.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonZoom100.Tag = "zoom100";
			this.toolStripButtonZoom100.Text = "toolStripButton1";
			this.toolStripButtonZoom100.ToolTipText = "Zoom to 100%";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator8.Tag = "sep";
			// 
			// toolStripButtonSlideshow
			// 
			this.toolStripButtonSlideshow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSlideshow.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSlideshow.Image")));
			this.toolStripButtonSlideshow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSlideshow.Name = "toolStripButtonSlideshow";
			this.toolStripButtonSlideshow.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonSlideshow.Tag = "slideshow";
			this.toolStripButtonSlideshow.Text = "toolStripButton1";
			this.toolStripButtonSlideshow.ToolTipText = "Slideshow";
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator13.Tag = "sep";
			// 
			// toolStripButtonRotate90
			// 
			this.toolStripButtonRotate90.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRotate90.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRotate90.Image")));
			this.toolStripButtonRotate90.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRotate90.Name = "toolStripButtonRotate90";
			this.toolStripButtonRotate90.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonRotate90.Tag = "rotate090";
			this.toolStripButtonRotate90.Text = "toolStripButton1";
			this.toolStripButtonRotate90.ToolTipText = "Rotate 90°";
			// 
			// toolStripButtonRotate180
			// 
			this.toolStripButtonRotate180.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRotate180.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRotate180.Image")));
			this.toolStripButtonRotate180.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRotate180.Name = "toolStripButtonRotate180";
			this.toolStripButtonRotate180.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonRotate180.Tag = "rotate180";
			this.toolStripButtonRotate180.Text = "toolStripButton1";
			this.toolStripButtonRotate180.ToolTipText = "Rotate 180°";
			// 
			// toolStripButtonRotate270
			// 
			this.toolStripButtonRotate270.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRotate270.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRotate270.Image")));
			this.toolStripButtonRotate270.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRotate270.Name = "toolStripButtonRotate270";
			this.toolStripButtonRotate270.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonRotate270.Tag = "rotate270";
			this.toolStripButtonRotate270.Text = "toolStripButton1";
			this.toolStripButtonRotate270.ToolTipText = "Rotate 270°";
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator9.Tag = "sep";
			// 
			// toolStripButtonEXIF
			// 
			this.toolStripButtonEXIF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonEXIF.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEXIF.Image")));
			this.toolStripButtonEXIF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonEXIF.Name = "toolStripButtonEXIF";
			this.toolStripButtonEXIF.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonEXIF.Tag = "exif";
			this.toolStripButtonEXIF.Text = "toolStripButton1";
			this.toolStripButtonEXIF.ToolTipText = "Show EXIF data";
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator10.Tag = "sep";
			// 
			// toolStripButtonLocation
			// 
			this.toolStripButtonLocation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLocation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLocation.Image")));
			this.toolStripButtonLocation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLocation.Name = "toolStripButtonLocation";
			this.toolStripButtonLocation.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonLocation.Tag = "location";
			this.toolStripButtonLocation.Text = "toolStripButton1";
			this.toolStripButtonLocation.ToolTipText = "Show location with Google Earth";
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator12.Tag = "sep";
			// 
			// toolStripButtonDelete
			// 
			this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
			this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDelete.Name = "toolStripButtonDelete";
			this.toolStripButtonDelete.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonDelete.Tag = "delete";
			this.toolStripButtonDelete.Text = "toolStripButton1";
			this.toolStripButtonDelete.ToolTipText = "Delete image";
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator11.Tag = "sep";
			// 
			// toolStripButtonConfig
			// 
			this.toolStripButtonConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConfig.Image")));
			this.toolStripButtonConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonConfig.Name = "toolStripButtonConfig";
			this.toolStripButtonConfig.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonConfig.Tag = "config";
			this.toolStripButtonConfig.Text = "toolStripButton1";
			this.toolStripButtonConfig.ToolTipText = "Configuration";
			// 
			// toolStripDropDownButtonInterpolation
			// 
			this.toolStripDropDownButtonInterpolation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButtonInterpolation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemIMBilinear,
            this.toolStripMenuItemIMBicubic,
            this.toolStripMenuItemIMHQBilinear,
            this.toolStripMenuItemIMHQBicubic});
			this.toolStripDropDownButtonInterpolation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonInterpolation.Image")));
			this.toolStripDropDownButtonInterpolation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButtonInterpolation.Name = "toolStripDropDownButtonInterpolation";
			this.toolStripDropDownButtonInterpolation.Size = new System.Drawing.Size(37, 28);
			this.toolStripDropDownButtonInterpolation.Tag = "interpolation";
			this.toolStripDropDownButtonInterpolation.Text = "toolStripDropDownButton1";
			this.toolStripDropDownButtonInterpolation.ToolTipText = "Interpolation mode";
			this.toolStripDropDownButtonInterpolation.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripDropDownButtonInterpolation_DropDownItemClicked);
			// 
			// toolStripMenuItemIMBilinear
			// 
			this.toolStripMenuItemIMBilinear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemIMBilinear.Name = "toolStripMenuItemIMBilinear";
			this.toolStripMenuItemIMBilinear.Size = new System.Drawing.Size(199, 22);
			this.toolStripMenuItemIMBilinear.Tag = "IMBilinear";
			this.toolStripMenuItemIMBilinear.Text = "Bilinear [fast]";
			// 
			// toolStripMenuItemIMBicubic
			// 
			this.toolStripMenuItemIMBicubic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemIMBicubic.Name = "toolStripMenuItemIMBicubic";
			this.toolStripMenuItemIMBicubic.Size = new System.Drawing.Size(199, 22);
			this.toolStripMenuItemIMBicubic.Tag = "IMBicubic";
			this.toolStripMenuItemIMBicubic.Text = "Bicubic";
			// 
			// toolStripMenuItemIMHQBilinear
			// 
			this.toolStripMenuItemIMHQBilinear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemIMHQBilinear.Name = "toolStripMenuItemIMHQBilinear";
			this.toolStripMenuItemIMHQBilinear.Size = new System.Drawing.Size(199, 22);
			this.toolStripMenuItemIMHQBilinear.Tag = "IMHQBilinear";
			this.toolStripMenuItemIMHQBilinear.Text = "High Quality Bilinear";
			// 
			// toolStripMenuItemIMHQBicubic
			// 
			this.toolStripMenuItemIMHQBicubic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemIMHQBicubic.Name = "toolStripMenuItemIMHQBicubic";
			this.toolStripMenuItemIMHQBicubic.Size = new System.Drawing.Size(199, 22);
			this.toolStripMenuItemIMHQBicubic.Tag = "IMHQBicubic";
			this.toolStripMenuItemIMHQBicubic.Text = "High Quality Bicubic [slow]";
			// 
			// toolStripButtonHelp
			// 
			this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHelp.Image")));
			this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHelp.Name = "toolStripButtonHelp";
			this.toolStripButtonHelp.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonHelp.Tag = "help";
			this.toolStripButtonHelp.Text = "toolStripButton1";
			this.toolStripButtonHelp.ToolTipText = "Help";
			// 
			// toolStripButtonAbout
			// 
			this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAbout.Image")));
			this.toolStripButtonAbout.Name = "toolStripButtonAbout";
			this.toolStripButtonAbout.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonAbout.Tag = "about";
			this.toolStripButtonAbout.Text = "toolStripButton1";
			this.toolStripButtonAbout.ToolTipText = "About";
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator15.Size = new System.Drawing.Size(6, 31);
			this.toolStripSeparator15.Tag = "sep";
			// 
			// toolStripButtonGoFirst
			// 
			this.toolStripButtonGoFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonGoFirst.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGoFirst.Image")));
			this.toolStripButtonGoFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonGoFirst.Name = "toolStripButtonGoFirst";
			this.toolStripButtonGoFirst.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonGoFirst.Tag = "gofirst";
			this.toolStripButtonGoFirst.Text = "toolStripButton1";
			this.toolStripButtonGoFirst.ToolTipText = "Go to first page";
			// 
			// toolStripButtonGoPrevious
			// 
			this.toolStripButtonGoPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonGoPrevious.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGoPrevious.Image")));
			this.toolStripButtonGoPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonGoPrevious.Name = "toolStripButtonGoPrevious";
			this.toolStripButtonGoPrevious.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonGoPrevious.Tag = "goprevious";
			this.toolStripButtonGoPrevious.Text = "toolStripButton2";
			this.toolStripButtonGoPrevious.ToolTipText = "Go to previous page";
			// 
			// toolStripButtonGoNext
			// 
			this.toolStripButtonGoNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonGoNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGoNext.Image")));
			this.toolStripButtonGoNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonGoNext.Name = "toolStripButtonGoNext";
			this.toolStripButtonGoNext.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonGoNext.Tag = "gonext";
			this.toolStripButtonGoNext.Text = "toolStripButton3";
			this.toolStripButtonGoNext.ToolTipText = "Go to next page";
			// 
			// toolStripButtonGoLast
			// 
			this.toolStripButtonGoLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonGoLast.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGoLast.Image")));
			this.toolStripButtonGoLast.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonGoLast.Name = "toolStripButtonGoLast";
			this.toolStripButtonGoLast.Size = new System.Drawing.Size(28, 28);
			this.toolStripButtonGoLast.Tag = "golast";
			this.toolStripButtonGoLast.Text = "toolStripButton4";
			this.toolStripButtonGoLast.ToolTipText = "Go to last page";
			// 
			// toolStripTextBoxCurrent
			// 
			this.toolStripTextBoxCurrent.AcceptsReturn = true;
			this.toolStripTextBoxCurrent.AutoSize = false;
			this.toolStripTextBoxCurrent.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripTextBoxCurrent.MaxLength = 4;
			this.toolStripTextBoxCurrent.Name = "toolStripTextBoxCurrent";
			this.toolStripTextBoxCurrent.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.toolStripTextBoxCurrent.Size = new System.Drawing.Size(33, 21);
			this.toolStripTextBoxCurrent.Tag = "current";
			this.toolStripTextBoxCurrent.Text = "xxxx";
			this.toolStripTextBoxCurrent.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolStripTextBoxCurrent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxCurrent_KeyDown);
			// 
			// toolStripLabelNoOfPages
			// 
			this.toolStripLabelNoOfPages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripLabelNoOfPages.Name = "toolStripLabelNoOfPages";
			this.toolStripLabelNoOfPages.Size = new System.Drawing.Size(35, 28);
			this.toolStripLabelNoOfPages.Tag = "noofpages";
			this.toolStripLabelNoOfPages.Text = "/xxxx";
			this.toolStripLabelNoOfPages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripLabelNoOfPages.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReturn,
            this.toolStripMenuItemFullscreen,
            this.toolStripMenuItemWindow,
            this.toolStripSeparator1,
            this.toolStripMenuItemPrevious,
            this.toolStripMenuItemNext,
            this.toolStripSeparator2,
            this.toolStripMenuItemZoomFit,
            this.toolStripMenuItemZoom050,
            this.toolStripMenuItemZoom100,
            this.toolStripMenuItemZoom200,
            this.toolStripSeparator3,
            this.toolStripMenuItem1,
            this.toolStripSeparator14,
            this.toolStripMenuItemEXIF,
            this.toolStripSeparator4,
            this.toolStripMenuItemRotate090,
            this.toolStripMenuItemRotate180,
            this.toolStripMenuItemRotate270,
            this.toolStripSeparator5,
            this.toolStripMenuItemDelete});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.ShowImageMargin = false;
			this.contextMenuStrip1.ShowItemToolTips = false;
			this.contextMenuStrip1.Size = new System.Drawing.Size(155, 370);
			this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
			// 
			// toolStripMenuItemReturn
			// 
			this.toolStripMenuItemReturn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemReturn.Name = "toolStripMenuItemReturn";
			this.toolStripMenuItemReturn.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemReturn.Tag = "return";
			this.toolStripMenuItemReturn.Text = "Return to file browser";
			// 
			// toolStripMenuItemFullscreen
			// 
			this.toolStripMenuItemFullscreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemFullscreen.Name = "toolStripMenuItemFullscreen";
			this.toolStripMenuItemFullscreen.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemFullscreen.Tag = "fullscreen";
			this.toolStripMenuItemFullscreen.Text = "Switch to fullscreen";
			// 
			// toolStripMenuItemWindow
			// 
			this.toolStripMenuItemWindow.Name = "toolStripMenuItemWindow";
			this.toolStripMenuItemWindow.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemWindow.Tag = "window";
			this.toolStripMenuItemWindow.Text = "Switch to window";
			this.toolStripMenuItemWindow.Visible = false;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
			// 
			// toolStripMenuItemPrevious
			// 
			this.toolStripMenuItemPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemPrevious.Name = "toolStripMenuItemPrevious";
			this.toolStripMenuItemPrevious.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemPrevious.Tag = "previous";
			this.toolStripMenuItemPrevious.Text = "Go to previous image";
			// 
			// toolStripMenuItemNext
			// 
			this.toolStripMenuItemNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemNext.Name = "toolStripMenuItemNext";
			this.toolStripMenuItemNext.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemNext.Tag = "next";
			this.toolStripMenuItemNext.Text = "Go to next image";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(151, 6);
			// 
			// toolStripMenuItemZoomFit
			// 
			this.toolStripMenuItemZoomFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemZoomFit.Name = "toolStripMenuItemZoomFit";
			this.toolStripMenuItemZoomFit.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemZoomFit.Tag = "zoomfit";
			this.toolStripMenuItemZoomFit.Text = "Zoom to fit";
			// 
			// toolStripMenuItemZoom050
			// 
			this.toolStripMenuItemZoom050.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemZoom050.Name = "toolStripMenuItemZoom050";
			this.toolStripMenuItemZoom050.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemZoom050.Tag = "zoom050";
			this.toolStripMenuItemZoom050.Text = "Zoom to 50%";
			// 
			// toolStripMenuItemZoom100
			// 
			this.toolStripMenuItemZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemZoom100.Name = "toolStripMenuItemZoom100";
			this.toolStripMenuItemZoom100.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemZoom100.Tag = "zoom100";
			this.toolStripMenuItemZoom100.Text = "Zoom to 100%";
			// 
			// toolStripMenuItemZoom200
			// 
			this.toolStripMenuItemZoom200.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemZoom200.Name = "toolStripMenuItemZoom200";
			this.toolStripMenuItemZoom200.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemZoom200.Tag = "zoom200";
			this.toolStripMenuItemZoom200.Text = "Zoom to 200%";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(151, 6);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItem1.Tag = "slideshow";
			this.toolStripMenuItem1.Text = "Slideshow";
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(151, 6);
			// 
			// toolStripMenuItemEXIF
			// 
			this.toolStripMenuItemEXIF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemEXIF.Name = "toolStripMenuItemEXIF";
			this.toolStripMenuItemEXIF.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemEXIF.Tag = "exif";
			this.toolStripMenuItemEXIF.Text = "Show EXIF data";
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(151, 6);
			// 
			// toolStripMenuItemRotate090
			// 
			this.toolStripMenuItemRotate090.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemRotate090.Name = "toolStripMenuItemRotate090";
			this.toolStripMenuItemRotate090.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemRotate090.Tag = "rotate090";
			this.toolStripMenuItemRotate090.Text = "Rotate 90°";
			// 
			// toolStripMenuItemRotate180
			// 
			this.toolStripMenuItemRotate180.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemRotate180.Name = "toolStripMenuItemRotate180";
			this.toolStripMenuItemRotate180.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemRotate180.Tag = "rotate180";
			this.toolStripMenuItemRotate180.Text = "Rotate 180°";
			// 
			// toolStripMenuItemRotate270
			// 
			this.toolStripMenuItemRotate270.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemRotate270.Name = "toolStripMenuItemRotate270";
			this.toolStripMenuItemRotate270.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemRotate270.Tag = "rotate270";
			this.toolStripMenuItemRotate270.Text = "Rotate 270°";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(151, 6);
			// 
			// toolStripMenuItemDelete
			// 
			this.toolStripMenuItemDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
			this.toolStripMenuItemDelete.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemDelete.Tag = "delete";
			this.toolStripMenuItemDelete.Text = "Delete image";
			// 
			// timerSlideshow
			// 
			this.timerSlideshow.Tick += new System.EventHandler(this.timerSlideshow_Tick);
			// 
			// timerMouseHide
			// 
			this.timerMouseHide.Interval = 1000;
			this.timerMouseHide.Tick += new System.EventHandler(this.timerMouseHide_Tick);
			// 
			// frmView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(794, 475);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmView";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SimplePictureViewer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmView_FormClosing);
			this.Shown += new System.EventHandler(this.frmView_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmView_KeyDown);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmView_MouseClick);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.frmView_MouseDoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmView_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmView_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmView_MouseUp);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Override WndProc so we can handle special messages.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// WM_SPV_SHOWFILE carries its path through the clipboard as Unicode text, and it is
			// handled only while this viewer is visible.
			if((m.Msg == WindowsMessage.WM_SPV_SHOWFILE) && (Visible==true) &&  Clipboard.ContainsText(TextDataFormat.UnicodeText))
			{
				string path = Clipboard.GetText(TextDataFormat.UnicodeText);
				// The clipboard is cleared so that the same path is not picked up again by a later
				// message.
				Clipboard.Clear();

				// The browser is opened at the new file here, so the closing handler must not
				// reopen it at the current file.
				DontDoFormClosing = true;
			    // Only the directory and name of the path are used to select the file in the
			    // browser.
			    FileInfo fi = new FileInfo(path);
			    preview.Show();

			    // A minimized browser is restored so that the user sees the selected file.
			    if(preview.WindowState == FormWindowState.Minimized)
				{
					preview.WindowState = FormWindowState.Normal;
				}
				preview.ShowDirectoryWithFileSelected(fi.DirectoryName, fi.Name, false, true);
				Close();
			}
			// The base procedure runs for every message, including the handled one.
			base.WndProc (ref m);
		}

		/// <summary>
		/// Set the Preview-from from the caller.
		/// </summary>
		/// <param name="pv">Reference to the Preview-Form.</param>
		public void SetPreviewForm(frmPreview pv)
		{
			// Must be called before the form can close, because FormClosing and WndProc both show
			// this form.
			preview = pv;
		}

		/// <summary>
		/// Set a sorted list of filenames the PictureViewer should browse through.
		/// </summary>
		/// <param name="list">A sorted list of filenames.</param>
		/// <param name="current">The filename to show first.</param>
		/// <param name="isArchiveList">True if list is an archived file list.</param>
		/// <param name="Archive">Filename of archive if list contains archived files.</param>
		//<-----------------------------------------------------------------------------
		public void SetFileList(ArrayList list, string current, bool isArchiveList, string Archive)
		{
			// i counts list positions so that currentfile ends at the index of the entry equal to
			// current. If there is no exact, case-sensitive match, currentfile keeps its previous
			// value (0 on first use).
			int i = 0;
			// We need to clone the list as sorting would influence the preview-dialog too
			filelist = new ArrayList();
			foreach(string f in list)
			{
				filelist.Add(f);
				if (current.Equals(f))
				{
					currentfile = i;
				}
				i++;
			}
			// filecount must always equal filelist.Count. DeleteFile resets it after each removal.
			filecount = filelist.Count;

			// For plain files this is the folder the browser reopens if every file gets deleted.
			FileInfo fi = new FileInfo(current);
			directory = fi.DirectoryName;

			// Archive mode changes how GetImage loads entries, how titles and status text are
			// built, and blocks deleting.
			isArchiveFile = isArchiveList;
			ArchiveFilename = Archive;
		}
	
		/// <summary>
		/// ZoomFactor is a percentage, or -1 for fit-to-view. The current mode decides whether the
		/// window is resized or only offsets within the screen change.
		/// </summary>
		private void ChangeZoom(int ZoomFactor)
		{
			if(isFullscreen)
			{
				ChangeZoomFullscreen(ZoomFactor);
			}
			else
			{
				ChangeZoomWindow(ZoomFactor);
			}
		}
		/// <summary>
		/// Resizes the window for a new zoom while keeping the image point at the centre of the
		/// client area in place, then clamps offsets so that no gap appears at the image edges. The
		/// window grows with the image but stays between the minimum size and the working area
		/// minus a margin.
		/// </summary>
		private void ChangeZoomWindow(int ZoomFactor)
		{
			int width, height;
			Rectangle bounds;

			int BorderSize=SystemInformation.FrameBorderSize.Width;
			int CaptionHeight=SystemInformation.CaptionHeight+BorderSize+BorderSize;
			int ClientHeight,ClientWidth;
			int NewLeft,NewTop;
			int StartXShift,StartYShift;
			int OldStartXShift, OldStartYShift;
			int ActStartXShift, ActStartYShift;
			float NewFactor,OldFactor;

		    // Fit is not computed here. Reloading through ShowImage recomputes the fitting zoom
		    // from scratch at the current page.
		    if (ZoomFactor == -1)
            {
                ShowImage(filename, currentpage);
                return;
            }
			// Clamp to 10..1000 percent, so a zoom-out from 10 stays at 10.
			if(ZoomFactor>1000) ZoomFactor=1000;
			if(ZoomFactor<10) ZoomFactor=10;

			// Example: going from 50% to 100% on a 1600 x 1200 image gives NewFactor 1.0,
			// OldFactor 0.5, and a scaled size of 1600 x 1200.
			NewFactor=(float)ZoomFactor/(float)100;
			OldFactor=(float)currentzoom/(float)100;			
			currentzoom=ZoomFactor;
			zoomPicBox.ImageWidth=(int)((float)image.Width*NewFactor);
			zoomPicBox.ImageHeight=(int)((float)image.Height*NewFactor);

			// Requested client height includes toolbar and status strip, because both overlap the
			// docked picture box.
			ClientWidth=zoomPicBox.ImageWidth;
			ClientHeight=zoomPicBox.ImageHeight+toolStrip1.Height+statusStrip1.Height;

			// The working area excludes the taskbar, so the window is kept within the usable part
			// of its screen.
			bounds = Screen.GetWorkingArea(this);
			width = bounds.Width;
			height = bounds.Height;
			
			// Check for minimum height
			if(ClientHeight<MinHeight) ClientHeight=MinHeight;
			if(ClientWidth<MinWidth) ClientWidth=MinWidth;

			// Check for maximum height so not to hide the status bar
			if(ClientHeight>=height-25) ClientHeight=height-25;
			if(ClientWidth>=width-10) ClientWidth=width-10;

			// Calcutate actual and new offset
			ActStartXShift=zoomPicBox.WidthOffset;
			ActStartYShift=zoomPicBox.HeightOffset;
			OldStartXShift=StandardWidthOffset;
			OldStartYShift=StandardHeightOffset;
			zoomPicBox.isImageSmallerThanWindow=false;
			// An image narrower than the minimum window is centred: a 400-pixel-wide image gets
			// (800 - 400) / 2 = 200.
			if(zoomPicBox.ImageWidth<MinWidth)
			{
				StartXShift=(MinWidth-zoomPicBox.ImageWidth)/2;
				OldStartXShift=StartXShift;
				zoomPicBox.isImageSmallerThanWindow=true;
			}
			// Vertical centring never goes above the toolbar: a 530-pixel image would give 12,
			// which is raised to the toolbar height.
			if(zoomPicBox.ImageHeight<MinHeight)
			{
				StartYShift=(MinHeight-zoomPicBox.ImageHeight)/2;
				if(StartYShift<StandardHeightOffset) StartYShift=StandardHeightOffset;
				OldStartYShift=StartYShift;
				zoomPicBox.isImageSmallerThanWindow=true;
			}
			// The image coordinate under the client centre is W/2 - Act. Scaling it by
			// NewFactor/OldFactor and subtracting from W/2 keeps that point centred. Example with
			// W = 800, Act = -200 and a ratio of 2: 400 - 600 * 2 = -800, then clamped between
			// -(ImageWidth - ClientWidth) and the standard offset.
			if(zoomPicBox.ImageWidth>ClientWidth)
			{
				OldStartXShift=-(int)((-2*ActStartXShift+ClientSize.Width)/2*(NewFactor/OldFactor) -ClientSize.Width/2);
				if(OldStartXShift>StandardWidthOffset) OldStartXShift=StandardWidthOffset;
				if(OldStartXShift<(zoomPicBox.ImageWidth-ClientWidth)*-1) OldStartXShift=(zoomPicBox.ImageWidth-ClientWidth)*-1;
			}
			if(zoomPicBox.ImageHeight>ClientHeight)
			{
				OldStartYShift=-(int)((-2*ActStartYShift+ClientSize.Height)/2*(NewFactor/OldFactor) -ClientSize.Height/2);
				if(OldStartYShift>StandardHeightOffset) OldStartYShift=StandardHeightOffset;
				// The lower limit adds the status strip height so that the bottom rows of the
				// image can be scrolled out from under the status bar.
				if(OldStartYShift< (zoomPicBox.ImageHeight-ClientHeight+statusStrip1.Height)*-1) OldStartYShift=(zoomPicBox.ImageHeight-ClientHeight+statusStrip1.Height)*-1;
			}

			// Check for maximum height so not to hide the status bar
			if(ClientHeight>=height-25) ClientHeight=height-25;
			if(ClientWidth>=width-10) ClientWidth=width-10;

			// Recheck for minimum height
			if(ClientHeight<MinHeight)
			{
				ClientHeight=MinHeight;
				zoomPicBox.isImageSmallerThanWindow=true;
				OldStartYShift=(MinHeight-zoomPicBox.ImageHeight)/2;
				if(OldStartYShift<StandardHeightOffset) OldStartYShift=StandardHeightOffset;				
			}
			if(ClientWidth<MinWidth)
			{
				ClientWidth=MinWidth;
				zoomPicBox.isImageSmallerThanWindow=true;
				OldStartXShift=(MinWidth-zoomPicBox.ImageWidth)/2;
			}
			// If width is maximum, shift form to the left to be able to view all buttons and status bar
			if(ClientWidth==(width-10))
				NewLeft=2;
			else
				NewLeft=(width-ClientWidth-BorderSize-BorderSize)/2;

			// A window at full height is pinned to the top. Otherwise it is centred, counting the
			// caption and borders.
			if(ClientHeight==(height-25))
				NewTop=0;
			else
				NewTop=(height-ClientHeight-CaptionHeight)/2;

			// Change form- and picturebox-size
			Location=new System.Drawing.Point(NewLeft,NewTop);
			// Offsets are set before the new client size so that the resize and the following
			// invalidate draw with consistent values.
			zoomPicBox.WidthOffset=OldStartXShift;
			zoomPicBox.HeightOffset=OldStartYShift;
			ClientSize=new System.Drawing.Size(ClientWidth,ClientHeight);
			zoomPicBox.Invalidate();

			// Update status bar
			if(!isArchiveFile)
			{
				FileInfo fi = new FileInfo(filename);
				toolStripStatusLabelFilename.Text=fi.Name;
			}
			else
			{
				toolStripStatusLabelFilename.Text=filename;
			}
			// The size label shows the unscaled pixel size, which after a rotation is the rotated
			// size.
			toolStripStatusLabelSize.Text=image.Width.ToString()+"x"+image.Height.ToString();
			toolStripStatusLabelFileCount.Text=(currentfile+1).ToString()+" / "+filecount.ToString();
			toolStripStatusLabelZoom.Text=currentzoom.ToString()+"%";
			statusStrip1.Visible=true;
			statusStrip1.Refresh();
		}
		/// <summary>
		/// Fullscreen counterpart of ChangeZoomWindow. The form size is fixed, so only the scaled
		/// size and the offsets change. The image is centred when smaller than the screen's working
		/// area, and the centre point is kept when larger.
		/// </summary>
		private void ChangeZoomFullscreen(int ZoomFactor)
		{
            // Fit is computed by reloading through the fullscreen loader at the current page.
            if (ZoomFactor == -1)
            {
                ShowImageFullscreen(filename, currentpage);
                return;
            }
			if(ZoomFactor>1000) ZoomFactor=1000;
			if(ZoomFactor<10) ZoomFactor=10;

			int width, height;
			Rectangle bounds;
			int ActStartXShift, ActStartYShift;
			int StartXShift,StartYShift;
			int OldStartXShift, OldStartYShift;
			float NewFactor,OldFactor;

			NewFactor=(float)ZoomFactor/(float)100;
			OldFactor=(float)currentzoom/(float)100;			
			currentzoom=ZoomFactor;
			zoomPicBox.ImageWidth=(int)((float)image.Width*NewFactor);
			zoomPicBox.ImageHeight=(int)((float)image.Height*NewFactor);
			
			// Limits for centring and scrolling here come from the working area of the form's
			// screen.
			bounds = Screen.GetWorkingArea(this);
			width = bounds.Width;
			height = bounds.Height;
			
			// Calcutate actual and new offset
			ActStartXShift=zoomPicBox.WidthOffset;
			// As in the window variant, OldStartXShift/OldStartYShift receive the new offsets and
			// the Act values are the current ones.
			ActStartYShift=zoomPicBox.HeightOffset;
			OldStartXShift=StandardWidthOffset;
			OldStartYShift=StandardHeightOffset;
			if(zoomPicBox.ImageWidth<MinWidth)
			{
				StartXShift=(MinWidth-zoomPicBox.ImageWidth)/2;
				OldStartXShift=StartXShift;
			}
			if(zoomPicBox.ImageHeight<MinHeight)
			{
				StartYShift=(MinHeight-zoomPicBox.ImageHeight)/2;
				if(StartYShift<StandardHeightOffset) StartYShift=StandardHeightOffset;
				OldStartYShift=StartYShift;
			}
			// When wider than the area, the centre point is kept as in the window variant and the
			// offset is clamped to -(ImageWidth - width)..0. Otherwise the image is centred: a
			// 1000-pixel image on a 1920-pixel area gets an offset of 460.
			if(zoomPicBox.ImageWidth>width)
			{
				OldStartXShift=-(int)((-2*ActStartXShift+width)/2*(NewFactor/OldFactor) -width/2);
				if(OldStartXShift>0) OldStartXShift=0;
				if(OldStartXShift<(zoomPicBox.ImageWidth-width)*-1) OldStartXShift=(zoomPicBox.ImageWidth-width)*-1;
			}
			else
				OldStartXShift=-(zoomPicBox.ImageWidth-width)/2;
			// Same rule vertically. The lower clamp leaves room for the status strip height, which
			// is still its window value here.
			if(zoomPicBox.ImageHeight>height)
			{
				OldStartYShift=-(int)((-2*ActStartYShift+height)/2*(NewFactor/OldFactor) -height/2);
				if(OldStartYShift>0) OldStartYShift=0;
				if(OldStartYShift< (zoomPicBox.ImageHeight-height+statusStrip1.Height)*-1) OldStartYShift=(zoomPicBox.ImageHeight-height+statusStrip1.Height)*-1;
			}
			else
				OldStartYShift=-(zoomPicBox.ImageHeight-height)/2;
			// Change picturebox-size
			zoomPicBox.WidthOffset=OldStartXShift;
			zoomPicBox.HeightOffset=OldStartYShift;
			zoomPicBox.Invalidate();
		}
		/// <summary>
		/// Turns the loaded bitmap in place according to its orientation property, so that later
		/// width/height reads and layout use the upright size. It must run after GetImage and
		/// before the image is measured.
		/// </summary>
		private void ApplyEXIFOrientation()
		{
			PropertyItem prop;
			ushort val = 0;

			if(image!=null)
			{
				try
				{
					// GetPropertyItem throws when the tag is absent, which lands in the empty
					// catch and leaves the image unchanged.
					prop = image.GetPropertyItem(274); // orientation
					if(prop!=null)
					{
						// The first two bytes of the property value are read as the orientation
						// number.
						val = System.BitConverter.ToUInt16(prop.Value,0);
					}
					// Values 0 and 1 fall through to the default and leave the image as loaded.
					// Values 2..8 each map to a flip and/or rotation that undoes the stored
					// orientation.
					switch(val)
					{
						case 2: //2 = flip x
							image.RotateFlip(RotateFlipType.RotateNoneFlipX);
							break;
						case 3: //3 = rotate 180
							image.RotateFlip(RotateFlipType.Rotate180FlipNone);
							break;
						case 4: //4 = flip x - rotate 180
							image.RotateFlip(RotateFlipType.Rotate180FlipX);
							break;
						case 5: //5 = flip x - rotate 270 CW
							image.RotateFlip(RotateFlipType.RotateNoneFlipX);
							image.RotateFlip(RotateFlipType.Rotate270FlipNone);
							break;
						case 6: //6 = rotate 90 CW
							image.RotateFlip(RotateFlipType.Rotate90FlipNone);
							break;
						case 7: //7 = flip x - rotate 90 CW
							image.RotateFlip(RotateFlipType.RotateNoneFlipX);
							image.RotateFlip(RotateFlipType.Rotate90FlipNone);
							break;
						case 8: //8 = rotate 270 CW
							image.RotateFlip(RotateFlipType.Rotate270FlipNone);
							break;
						default:
							break;
					}
				}
				catch {} // no exif info
			}
		}
		/// <summary>
		/// Public entry for displaying a file or archive member at a one-based page. It dispatches
		/// on the current display mode.
		/// </summary>
		public void ShowImage(string Filename, int PageNumber)
		{
			if(isFullscreen)
			{
				ShowImageFullscreen(Filename, PageNumber);
			}
			else
			{
				ShowImageWindow(Filename, PageNumber);
			}
		}
		/// <summary>
		/// Show a given file in window mode and resize the window to fit the image.
		/// </summary>
		/// <param name="Filename">Filename of image or archive member.</param>
		/// <param name="PageNumber">Page to show of a multi-page file.</param>
		//<------------------------------------------------------------------------------
		private void ShowImageWindow(string Filename, int PageNumber)
		{
			// Loads the file, decides how many pages it has, and sizes the window so that the
			// whole image fits within the working area without enlarging it. The zoom shown is the
			// resulting scale, rounded up to a whole percent.
			int width, height, imageheight, imagewidth, NoOfPages;
			int visibleImageHeight, visibleImageWidth;
			int MaxImageWidth, MaxImageHeight;
			int AvailableWidth, AvailableHeight;
			int NewLeft, NewTop;
			Rectangle bounds;
			int NewZoom=100;
			int XOffset, YOffset;

			int BorderSize=SystemInformation.FrameBorderSize.Width;
			int CaptionHeight=SystemInformation.CaptionHeight+BorderSize+BorderSize;

			// Stored so that fit-zoom, page navigation and mode switches can reload the same file
			// and page later.
			filename = Filename;
			currentpage = PageNumber;
			FileInfo fi = new FileInfo(filename);

			// FileName|ContainingDirectory
			string str;
			// Title shows the archive name for archive members, otherwise the folder containing
			// the file.
			if(isArchiveFile)
			{
				str=new FileInfo(ArchiveFilename).Name;
			}
			else
			{
				str=fi.Directory.Name;
			}
			Text="SimplePictureViewer - "+str;

			// The previous image is released before loading. Any failure while loading or
			// orienting shows the bundled error image instead.
			try
			{
				if(image!=null)
				{
					image.Dispose();
				}
				image=GetImage(Filename, PageNumber);
				ApplyEXIFOrientation();
			}
			catch
			{
				image = SimplePictureViewer.Properties.Resources.error;
			}
			// For PDFs the page count is read from the wrapper after GetImage has rendered the
			// file through it. For other formats it is the frame count, with 1 if the format has
			// no page dimension.
			if (Utils.isPDFFile(filename))
			{
				NoOfPages=QuickPDFWrapper.Instance.GetLastPageCount();
			}
			else
			{
				try
				{
					NoOfPages = image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
				}
				catch
				{
					NoOfPages=1;
				}
			}
			// Page controls appear only for files with more than one page. zoomPicBox.CurrentPage
			// is what the page navigation methods step from.
			if(NoOfPages>1)
			{
				toolStripTextBoxCurrent.Text = PageNumber.ToString();
				toolStripLabelNoOfPages.Text = "/"+NoOfPages.ToString();
				toolStripButtonGoFirst.Visible    = true;
				toolStripButtonGoLast.Visible     = true;
				toolStripButtonGoNext.Visible     = true;
				toolStripButtonGoPrevious.Visible = true;
				toolStripLabelNoOfPages.Visible   = true;
				toolStripTextBoxCurrent.Visible   = true;
				zoomPicBox.CurrentPage=PageNumber;
			}
			else
			{
				toolStripTextBoxCurrent.Text = "";
				toolStripLabelNoOfPages.Text = "";
				toolStripButtonGoFirst.Visible    = false;
				toolStripButtonGoLast.Visible     = false;
				toolStripButtonGoNext.Visible     = false;
				toolStripButtonGoPrevious.Visible = false;
				toolStripLabelNoOfPages.Visible   = false;
				toolStripTextBoxCurrent.Visible   = false;
				zoomPicBox.CurrentPage=1;
			}

			// Measured after ApplyEXIFOrientation, so a rotated photo uses its upright width and
			// height.
			imagewidth = image.Width;
			imageheight = image.Height;
			
			XOffset=StandardWidthOffset;
			YOffset=StandardHeightOffset;
			zoomPicBox.isImageSmallerThanWindow=false;
			// Initial offsets centre images smaller than the minimum window, exactly as in
			// ChangeZoomWindow.
			if(imagewidth < MinWidth)
			{
				XOffset=(MinWidth-imagewidth)/2;
				zoomPicBox.isImageSmallerThanWindow=true;
			}
			if(imageheight < MinHeight)
			{
				YOffset=(MinHeight-imageheight)/2;
				if(YOffset<StandardHeightOffset) YOffset=StandardHeightOffset;
				zoomPicBox.isImageSmallerThanWindow=true;
			}

			// Size of image plus toolbar-Height
			visibleImageWidth=imagewidth;
			visibleImageHeight=imageheight+toolStrip1.Height+statusStrip1.Height;

			// Size of drawing area
			bounds = Screen.GetWorkingArea(this);
			width = bounds.Width;
			height = bounds.Height;

			// If image is bigger than working area, shrink it
			if(visibleImageHeight>=height-25) visibleImageHeight=height-25;
			if(visibleImageWidth>=width-10) visibleImageWidth=width-10;
			
			// MaxImageWidth/MaxImageHeight become the space left for the image itself.
			// AvailableWidth/AvailableHeight keep that limit while MaxImage* is overwritten by the
			// cases below.
			MaxImageWidth=visibleImageWidth;
			MaxImageHeight=visibleImageHeight-toolStrip1.Height-statusStrip1.Height;
			AvailableHeight=MaxImageHeight;
			AvailableWidth=MaxImageWidth;

			// Start smaller than current design width
			if(visibleImageHeight<MinHeight) visibleImageHeight=MinHeight;
			if(visibleImageWidth<MinWidth) visibleImageWidth=MinWidth;

			// Image fits into the possible drawing area
			if(imagewidth<=MaxImageWidth && imageheight<=MaxImageHeight)
			{
				NewZoom=100;
			}
			// Imagewidth fits into the possible drawing area but height is too big
			if(imagewidth<=MaxImageWidth && imageheight > MaxImageHeight)
			{
				// Example on a 1920 x 1040 work area with a 31-pixel toolbar and 22-pixel status
				// strip: a 1000 x 2000 image gets 962 pixels of height, so the width becomes 1000
				// * 962 / 2000 = 481 and the zoom ceil(48.1) = 49%.
				MaxImageWidth=imagewidth*MaxImageHeight/imageheight;
				visibleImageWidth=MaxImageWidth;
				NewZoom=(int)Math.Ceiling((float)MaxImageHeight/(float)imageheight*100);
			}
			// Imageheight fits into the possible drawing area but width is too big
			if(imagewidth>MaxImageWidth && imageheight <= MaxImageHeight)
			{
				// Width-bound case: the height follows from the width ratio, and the window height
				// adds the toolbar and status strip back.
				MaxImageHeight=MaxImageWidth*imageheight/imagewidth;
				visibleImageHeight=MaxImageHeight+toolStrip1.Height+statusStrip1.Height;
				NewZoom=(int)Math.Ceiling((float)MaxImageWidth/(float)imagewidth*100);
			}
			// Imageheight and -width are bigger than possible drawing area 
			if(imagewidth>MaxImageWidth && imageheight > MaxImageHeight)
			{
				// For a wide image, fit the width first and fall back to the height limit.
				// Example: 3000 x 2000 with 1910 x 962 available gives a height of 1273, which
				// exceeds 962, so the size becomes 1443 x 962 and the zoom ceil(48.1) = 49%.
				if(imagewidth>imageheight)
				{
					MaxImageHeight=MaxImageWidth*imageheight/imagewidth;
					if(MaxImageHeight>AvailableHeight)
					{
						MaxImageHeight=AvailableHeight;
						MaxImageWidth=imagewidth*MaxImageHeight/imageheight;
						visibleImageWidth=MaxImageWidth;
					}
					visibleImageHeight=MaxImageHeight+toolStrip1.Height+statusStrip1.Height;
					NewZoom=(int)Math.Ceiling((float)MaxImageWidth/(float)imagewidth*100);
				}
				else
				{
					// For a tall or square image, fit the height first and fall back to the width
					// limit if the derived width is too large.
					MaxImageWidth=imagewidth*MaxImageHeight/imageheight;
					if(MaxImageWidth>AvailableWidth)
					{
						MaxImageWidth=AvailableWidth;
						MaxImageHeight=MaxImageWidth*imageheight/imagewidth;
						visibleImageHeight=MaxImageHeight+toolStrip1.Height+statusStrip1.Height;
					}
					visibleImageWidth=MaxImageWidth;
					NewZoom=(int)Math.Ceiling((float)MaxImageHeight/(float)imageheight*100);
				}
			}

			// Check for maximum height so not to hide the status bar
			if(visibleImageHeight>=height-25) visibleImageHeight=height-25;
			if(visibleImageWidth>=width-10) visibleImageWidth=width-10;

			// Check for minimum height
			if(visibleImageHeight<MinHeight)
			{
				visibleImageHeight=MinHeight;
				zoomPicBox.isImageSmallerThanWindow=true;
				YOffset=(MinHeight-MaxImageHeight)/2;
				if(YOffset<StandardHeightOffset) YOffset=StandardHeightOffset;
			}
			// Check for minimum width
			if(visibleImageWidth<MinWidth)
			{
				visibleImageWidth=MinWidth;
				zoomPicBox.isImageSmallerThanWindow=true;
				XOffset=(MinWidth-MaxImageWidth)/2;
			}

			// If width is maximum, shift form to the left to be able to view all buttons and status bar
			if(visibleImageWidth==(width-10))
				NewLeft=2;
			else
				NewLeft=(width-visibleImageWidth-BorderSize-BorderSize)/2;

			if(visibleImageHeight==(height-25))
				NewTop=0;
			else
				NewTop=(height-visibleImageHeight-CaptionHeight)/2;

			// Change form- and picturebox-size
			Location=new System.Drawing.Point(NewLeft,NewTop);
			ClientSize=new System.Drawing.Size(visibleImageWidth,visibleImageHeight);
			zoomPicBox.ImageHeight=MaxImageHeight;
			zoomPicBox.ImageWidth=MaxImageWidth;
			zoomPicBox.WidthOffset=XOffset;
			zoomPicBox.HeightOffset=YOffset;

			// Show the image
			zoomPicBox.Image=image;
			
			// Update status bar
			if(!isArchiveFile)
			{
				// fi was built from the member name in archive mode, so the full Filename is shown
				// there instead.
				toolStripStatusLabelFilename.Text=fi.Name;
			}
			else
			{
				toolStripStatusLabelFilename.Text=Filename;
			}
			toolStripStatusLabelSize.Text=imagewidth.ToString()+"x"+imageheight.ToString();
			toolStripStatusLabelFileCount.Text=(currentfile+1).ToString()+" / "+filecount.ToString();
			toolStripStatusLabelZoom.Text=NewZoom.ToString()+"%";
			statusStrip1.Visible=true;
			statusStrip1.Refresh();
			// Stored last. ChangeZoom uses this rounded value as the old factor for the next zoom
			// step.
			currentzoom=NewZoom;
		}
		/// <summary>
		/// Fullscreen loader: fits the image to the whole screen bounds, enlarging small images as
		/// well as shrinking large ones, then centres it. It shares the loading and page-control
		/// logic of ShowImageWindow.
		/// </summary>
		private void ShowImageFullscreen(string Filename, int PageNumber)
		{
			int imageheight, imagewidth;
			int NewZoom=100;
			Rectangle bounds;

			filename = Filename;
			currentpage = PageNumber;

			try
			{
				if(image!=null)
				{
					image.Dispose();
				}
				image=GetImage(Filename, PageNumber);
				ApplyEXIFOrientation();
			}
			catch
			{
				image = SimplePictureViewer.Properties.Resources.error;
			}
			
			int NoOfPages;
			if (Utils.isPDFFile(filename))
			{
				NoOfPages=QuickPDFWrapper.Instance.GetLastPageCount();
			}
			else
			{
				try
				{
					NoOfPages = image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
				}
				catch
				{
					NoOfPages=1;
				}
			}
			if(NoOfPages>1)
			{
				toolStripTextBoxCurrent.Text = PageNumber.ToString();
				toolStripLabelNoOfPages.Text = "/"+NoOfPages.ToString();
				toolStripButtonGoFirst.Visible    = true;
				toolStripButtonGoLast.Visible     = true;
				toolStripButtonGoNext.Visible     = true;
				toolStripButtonGoPrevious.Visible = true;
				toolStripLabelNoOfPages.Visible   = true;
				toolStripTextBoxCurrent.Visible   = true;
				zoomPicBox.CurrentPage=PageNumber;
			}
			else
			{
				toolStripTextBoxCurrent.Text = "";
				toolStripLabelNoOfPages.Text = "";
				toolStripButtonGoFirst.Visible    = false;
				toolStripButtonGoLast.Visible     = false;
				toolStripButtonGoNext.Visible     = false;
				toolStripButtonGoPrevious.Visible = false;
				toolStripLabelNoOfPages.Visible   = false;
				toolStripTextBoxCurrent.Visible   = false;
				zoomPicBox.CurrentPage=1;
			}

			imagewidth = image.Width;
			imageheight = image.Height;
			
			// Screen bounds, not the working area, so the fit covers the whole monitor, including
			// the taskbar region.
			bounds = Screen.GetBounds(this);
			int screenWidth = bounds.Width;
			int screenHeight = bounds.Height;

			int maxImageHeight=screenHeight;
			int maxImageWidth=screenWidth;
			
			// An image that already fits is scaled up until one side touches the screen. Example:
			// 800 x 600 on 1920 x 1080 gives a height of 1440, which is too tall, so the size
			// becomes 1440 x 1080 and the zoom 180%. The later cases then no longer match.
			if(imagewidth<=maxImageWidth && imageheight <= maxImageHeight)
			{
				if(imagewidth>imageheight)
				{
					maxImageHeight=maxImageWidth*imageheight/imagewidth;
					if(maxImageHeight>screenHeight)
					{
						maxImageHeight=screenHeight;
						maxImageWidth=imagewidth*maxImageHeight/imageheight;
					}
					NewZoom=(int)Math.Ceiling((float)maxImageWidth/(float)imagewidth*100);
				}
				else
				{
					maxImageWidth=imagewidth*maxImageHeight/imageheight;
					if(maxImageWidth>screenWidth)
					{
						maxImageWidth=screenWidth;
						maxImageHeight=maxImageWidth*imageheight/imagewidth;
					}
					NewZoom=(int)Math.Ceiling((float)maxImageHeight/(float)imageheight*100);
				}
			}

			// If image is bigger than fullscreen, shrink it
			if(imagewidth<=maxImageWidth && imageheight > maxImageHeight)
			{
				maxImageWidth=imagewidth*maxImageHeight/imageheight;
				NewZoom=(int)Math.Ceiling((float)maxImageHeight/(float)imageheight*100);
			}
			if(imagewidth>maxImageWidth && imageheight <= maxImageHeight)
			{
				maxImageHeight=maxImageWidth*imageheight/imagewidth;
				NewZoom=(int)Math.Ceiling((float)maxImageWidth/(float)imagewidth*100);
			}
			// Larger on both axes: fit by the dominant side with a fallback to the other limit, as
			// in ShowImageWindow.
			if(imagewidth>maxImageWidth && imageheight > maxImageHeight)
			{
				if(imagewidth>imageheight)
				{
					maxImageHeight=maxImageWidth*imageheight/imagewidth;
					if(maxImageHeight>screenHeight)
					{
						maxImageHeight=screenHeight;
						maxImageWidth=imagewidth*maxImageHeight/imageheight;
					}
					NewZoom=(int)Math.Ceiling((float)maxImageWidth/(float)imagewidth*100);
				}
				else
				{
					maxImageWidth=imagewidth*maxImageHeight/imageheight;
					if(maxImageWidth>screenWidth)
					{
						maxImageWidth=screenWidth;
						maxImageHeight=maxImageWidth*imageheight/imagewidth;
					}
					NewZoom=(int)Math.Ceiling((float)maxImageHeight/(float)imageheight*100);
				}
			}

			zoomPicBox.ImageHeight=maxImageHeight;
			zoomPicBox.ImageWidth=maxImageWidth;

			// Center vertical
			int YOffset;
			// Centre in whatever space is left. The 540-pixel-wide example gets an X offset of
			// (1920 - 540) / 2 = 690.
			if(maxImageHeight<screenHeight)
			{
				YOffset=(screenHeight-maxImageHeight)/2;
			}
			else
				YOffset=0;

			// Center horizontal
			int XOffset;
			if(maxImageWidth<screenWidth)
			{
				XOffset=(screenWidth-maxImageWidth)/2;
			}
			else
				XOffset=0;

			zoomPicBox.HeightOffset=YOffset;
			zoomPicBox.WidthOffset=XOffset;

			// Show the image
			zoomPicBox.Image=image;
			currentzoom=NewZoom;
		}
		/// <summary>
		/// Handle Closing of the Form.
		/// </summary>
		/// <param name="sender">Calling object.</param>
		/// <param name="e">Describes the event.</param>
		private void frmView_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs for every close, including ones started by WndProc, Escape, Return, the return
			// buttons, or DeleteFile emptying the list.
			string Filename;
			string DirectoryName;

			// Modes and timers are reset first so that no slideshow tick or cursor hiding runs
			// during or after the close.
			isFullscreen = false;
			isSlideshow  = false;
			timerSlideshow.Enabled = false;
			timerMouseHide.Enabled = false;

			// Explicitely dispose the images first (probably due to a possible memory leak).
			if(image!=null) image.Dispose();
			image=null;
			if(zoomPicBox.Image != null) zoomPicBox.Image.Dispose();
			zoomPicBox.Image=null;

		    // WndProc has already shown the browser at another file, so the handover below is
		    // skipped.
		    if (DontDoFormClosing)
		    {
		        return;
		    }

            // The browser is reopened with the current file selected. For archives the member name
            // is selected and the archive path takes the place of the directory.
            if (filecount>0)
			{
				if(!isArchiveFile)
				{
					FileInfo fi = new FileInfo((string)filelist[currentfile]);
					Filename = fi.Name;
					DirectoryName = fi.DirectoryName;
				}
				else
				{
					Filename = (string)filelist[currentfile];
					DirectoryName = ArchiveFilename;
				}
			}
			else
			{
				// After every file has been deleted, the browser opens the original folder with
				// nothing selected.
				Filename = "";
				DirectoryName = directory;
			}

			// Show preview-dialog
			preview.Show();
			if(preview.WindowState==FormWindowState.Minimized) preview.WindowState=FormWindowState.Normal;
			preview.ShowDirectoryWithFileSelected(DirectoryName, Filename, isArchiveFile, false);
		}
		/// <summary>
		/// Scroll image via mouse-move.
		/// </summary>
		/// <param name="DeltaX">Scroll amount in X direction.</param>
		/// <param name="DeltaY">Scroll amount in Y direction.</param>
		//<-----------------------------------------------------------------------------
		private void ScrollImageMouse(int DeltaX, int DeltaY)
		{
			// Drag scrolling: moves the image with the pointer on each axis where the scaled image
			// is larger than the client area. The image is only redrawn if an offset actually
			// changed.
			int picw, pich, formw, formh, OffsetX,OffsetY, ActOffsetX, ActOffsetY;
			
			picw=zoomPicBox.ImageWidth;
			pich=zoomPicBox.ImageHeight;

			formw=ClientSize.Width;
			formh=ClientSize.Height;

			ActOffsetX=zoomPicBox.WidthOffset;
			ActOffsetY=zoomPicBox.HeightOffset;

            OffsetX = ActOffsetX;
            OffsetY = ActOffsetY;
			
			// The deltas arrive as previous minus current pointer position, so they are negated.
			// Dragging 30 pixels to the right gives -30, and after negation the offset rises by
			// 30, so the image follows the pointer.
			DeltaX=-1*DeltaX;
			DeltaY=-1*DeltaY;

			// Horizontal
			if(picw>formw)
			{
				OffsetX=ActOffsetX+DeltaX;
				// Offsets stay between the standard top-left position and the point where the
				// image's right edge meets the client edge.
				if(OffsetX>StandardWidthOffset) 
					OffsetX=StandardWidthOffset;
				if(OffsetX<(picw-formw)*-1) 
					OffsetX=(picw-formw)*-1;
			}

			//Vertikal
			if(pich>formh)
			{
				OffsetY=ActOffsetY+DeltaY;
				if(OffsetY>StandardHeightOffset) 
					OffsetY=StandardHeightOffset;
				// The vertical lower limit includes StatusStripHeight, which is 0 in fullscreen,
				// so the last rows can appear above the status bar.
				if(OffsetY< (pich-formh+StatusStripHeight)*-1) 
					OffsetY=(pich-formh+StatusStripHeight)*-1;
			}

			if(OffsetX!=ActOffsetX || OffsetY!=ActOffsetY)
			{
				zoomPicBox.WidthOffset=OffsetX;
				zoomPicBox.HeightOffset=OffsetY;
				zoomPicBox.Invalidate();
			}
		}
		/// <summary>
		/// Scroll image via cursor keys
		/// </summary>
		/// <param name="direction">Scroll direction</param>
		//<-----------------------------------------------------------------------------
		private void ScrollImage(ScrollDirection direction)
		{
			// Keyboard scrolling in steps of 1/ScrollOffset of the scaled image size, clamped with
			// the same limits as drag scrolling. Axes on which the image fits are left alone.
			int picw, pich, formw, formh, OffsetX,OffsetY, ActOffsetX, ActOffsetY;
			
			picw=zoomPicBox.ImageWidth;
			pich=zoomPicBox.ImageHeight;

			formw=ClientSize.Width;
			formh=ClientSize.Height;

			ActOffsetX=zoomPicBox.WidthOffset;
			ActOffsetY=zoomPicBox.HeightOffset;

            OffsetX = ActOffsetX;
            OffsetY = ActOffsetY;
			
			if(picw>formw)
			{
				if(direction==ScrollDirection.left)
				{
					// left raises the offset, which reveals more of the image's left side. right
					// lowers it toward -(picw - formw).
					OffsetX=ActOffsetX+picw/ScrollOffset;
					if(OffsetX>StandardWidthOffset) 
						OffsetX=StandardWidthOffset;
				}
				if(direction==ScrollDirection.right)
				{
					OffsetX=ActOffsetX-picw/ScrollOffset;
					if(OffsetX<(picw-formw)*-1) 
						OffsetX=(picw-formw)*-1;
				}
			}

			if(pich>formh)
			{
				if(direction==ScrollDirection.up)
				{
					// up and down mirror left and right on the vertical axis, and the lower limit
					// leaves room for the status strip.
					OffsetY=ActOffsetY+pich/ScrollOffset;
					if(OffsetY>StandardHeightOffset) 
						OffsetY=StandardHeightOffset;
				}
				if(direction==ScrollDirection.down)
				{
					OffsetY=ActOffsetY-pich/ScrollOffset;
					if(OffsetY< (pich-formh+StatusStripHeight)*-1) 
						OffsetY=(pich-formh+StatusStripHeight)*-1;
				}
			}
			if(OffsetX!=ActOffsetX || OffsetY!=ActOffsetY)
			{
				zoomPicBox.WidthOffset=OffsetX;
				zoomPicBox.HeightOffset=OffsetY;
				zoomPicBox.isScrollOperation=true; // inhibit recalculation of MaxHoroScroll in Paint
				zoomPicBox.Invalidate();
			}
		}
		/// <summary>
		/// Handle KeyDown-Events.
		/// </summary>
		/// <param name="sender">Calling object.</param>
		/// <param name="e">Describes the event.</param>
		private void frmView_KeyDown(object sender, KeyEventArgs e)
		{
            // While the page number box has focus, keys are passed through untouched, so that
            // typed digits don't trigger the zoom shortcuts handled below.
            if (toolStripTextBoxCurrent.Focused)
            {
                e.SuppressKeyPress = false;
                e.Handled = false;
                return;
            }

		    int Amount;
		    switch (e.KeyCode)
			{
			    // With a slideshow running, Escape only stops it and shows a short notice.
			    // Otherwise it leaves fullscreen, or closes the viewer in a window.
			    case Keys.Escape:  // If slideshow is running only stop it
			        {
			            if (isSlideshow)
			            {
			                isSlideshow = false;
			                timerSlideshow.Enabled = false;
			                Cursor.Show();
			                ShowMessage("Slideshow cancelled.", 1000, 275);
			                break;
			            }
			            if (isFullscreen)
			            {
			                SwitchToWindow();
			            }
			            else
			            {
			                Close();
			            }
			            break;
			        }
			    // Unlike Escape, Return also leaves fullscreen or closes the viewer after stopping
			    // a slideshow.
			    case Keys.Return:  // If slideshow is running stop it
			        {
			            if (isSlideshow)
			            {
			                isSlideshow = false;
			                timerSlideshow.Enabled = false;
			                Cursor.Show();
			                ShowMessage("Slideshow cancelled.", 1000, 275);
			            }
			            if (isFullscreen)
			            {
			                SwitchToWindow();
			            }
			            else
			            {
			                Close();
			            }
			            break;
			        }
			    case Keys.Space:
			        {
			            if (isFullscreen)
			            {
			                SwitchToWindow();
			            }
			            else
			            {
			                SwitchToFullscreen();
			            }
			            break;
			        }
			    // Ctrl+PageUp steps one page back within a multi-page file. PageUp alone goes to
			    // the previous file at page 1 and does nothing at the first file.
			    case Keys.Prior: //Back
			        {
			            if (e.Control)
			            {
			                MultipageGotoPrevious();
			            }
			            else
			            {
			                if (currentfile <= 0) break;
			                currentfile--;
			                ShowImage((string) filelist[currentfile], 1);
			            }
			            break;
			        }
			    // Ctrl+PageDown steps one page forward. PageDown alone goes to the next file and
			    // stops at the last.
			    case Keys.Next:
			        {
			            if (e.Control)
			            {
			                MultipageGotoNext();
			            }
			            else
			            {
			                if (currentfile >= filecount - 1) break;
			                currentfile++;
			                ShowImage((string) filelist[currentfile], 1);
			            }
			            break;
			        }
			    case Keys.Down:
			        {
			            ScrollImage(ScrollDirection.down);
			            break;
			        }
			    case Keys.Up:
			        {
			            ScrollImage(ScrollDirection.up);
			            break;
			        }
			    case Keys.Left:
			        {
			            ScrollImage(ScrollDirection.left);
			            break;
			        }
			    case Keys.Right:
			        {
			            ScrollImage(ScrollDirection.right);
			            break;
			        }
			    // Home fits the image to the view by reloading it.
			    case Keys.Home:
			        {
			            ChangeZoom(-1);
			            break;
			        }
			    // Deleting is refused for archive members. For plain files DeleteFile applies its
			    // own confirmation and slideshow checks.
			    case Keys.Delete:
			        {
			            if (isArchiveFile)
			            {
			                MessageBox.Show("Deleting files in a archive-file is not supported.", "SimplePictureViewer",
			                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			            }
			            else
			            {
			                DeleteFile(currentfile);
			            }
			            break;
			        }
			    // Digit keys 1..9 set 10%..90% zoom, and 0 sets 100%.
			    case Keys.D1: // zoom10
			        {
			            this.ChangeZoom(10);
			            break;
			        }
			    case Keys.D2:
			        {
			            this.ChangeZoom(20);
			            break;
			        }
			    case Keys.D3:
			        {
			            this.ChangeZoom(30);
			            break;
			        }
			    case Keys.D4:
			        {
			            this.ChangeZoom(40);
			            break;
			        }
			    case Keys.D5:
			        {
			            this.ChangeZoom(50);
			            break;
			        }
			    case Keys.D6:
			        {
			            this.ChangeZoom(60);
			            break;
			        }
			    case Keys.D7:
			        {
			            this.ChangeZoom(70);
			            break;
			        }
			    case Keys.D8:
			        {
			            this.ChangeZoom(80);
			            break;
			        }
			    case Keys.D9:
			        {
			            this.ChangeZoom(90);
			            break;
			        }
			    case Keys.D0:
			        {
			            this.ChangeZoom(100);
			            break;
			        }
			    case Keys.F:
			        {
			            if (isFullscreen)
			            {
			                this.SwitchToWindow();
			            }
			            else
			            {
			                this.SwitchToFullscreen();
			            }
			            break;
			        }
			    // Numpad 1..9 skip that many files forward and numpad 0 skips ten, clamped to the
			    // last file. Example: at index 95 of 100, numpad 9 gives 104, clamped to 99.
			    // Nothing happens when already at the last file.
			    case Keys.NumPad1: // Skip 1 image forward
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile++;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad2:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 2;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad3:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 3;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad4:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 4;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad5:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 5;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad6:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 6;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad7:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 7;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad8:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 8;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad9:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 9;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    case Keys.NumPad0:
			        {
			            if (currentfile >= filecount - 1) break;

			            currentfile += 10;
			            if (currentfile > filecount - 1)
			            {
			                currentfile = filecount - 1;
			            }

			            this.ShowImage((string) filelist[currentfile], 1);
			            break;
			        }
			    // Zoom snaps to a grid of Amount. From 49% with Amount 10, the remainder is
			    // nonzero, so the new zoom is (49 / 10) * 10 + 10 = 50%. From 50% it goes to 60%.
			    case Keys.Add: // Zoom in 5% for STRG, 10% steps for Plus only
			        {
			            if (e.Control)
			                Amount = 5;
			            else
			                Amount = 10;
			            if (Math.IEEERemainder(currentzoom, Amount) == 0)
			            {
			                this.ChangeZoom(currentzoom + Amount);
			            }
			            else
			            {
			                this.ChangeZoom((currentzoom/Amount)*Amount + Amount);
			            }
			            break;
			        }
			    // Zoom out uses the same grid with Ctrl for 5% steps. A value already on the grid
			    // drops by one step, and ChangeZoom clamps the result at 10%.
			    case Keys.Subtract:
			        {
			            if (e.Control)
			                Amount = 5;
			            else
			                Amount = 10;
			            if (Math.IEEERemainder(currentzoom, Amount) == 0)
			            {
			                this.ChangeZoom(currentzoom - Amount);
			            }
			            else
			            {
			                this.ChangeZoom((currentzoom/Amount)*Amount - Amount);
			            }
			            break;
			        }
			    case Keys.Multiply:
			        {
			            this.ChangeZoom(100); // 100%
			            break;
			        }
			    // R rotates the displayed image by 90 degrees without touching the file.
			    case Keys.R:
			        {
			            this.RotateImage(90);
			            break;
			        }
			    case Keys.S:
			        {
			            StartSlideshow();
			            break;
			        }
			    case Keys.E:
			        {
			            ShowEXIFData(currentfile);
			            break;
			        }
			}
		}
		/// <summary>
		/// Handle menu items clicked.
		/// </summary>
		//<-----------------------------------------------------------------------------
		private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Prevent blocking of click-event
			contextMenuStrip1.Visible=false;

			// Every context-menu action is selected by the item's Tag string set in
			// InitializeComponent.
			string tag = e.ClickedItem.Tag.ToString();
			switch(tag)
			{
				case "return":
					Close();
					break;
				case "fullscreen":
					SwitchToFullscreen();
					break;
				case "window":
					SwitchToWindow();
					break;
				// Previous/next stop at the ends of the list and always open the new file at page
				// 1.
				case "previous":
					if(currentfile>0)
					{
						currentfile--;
						ShowImage((string)filelist[currentfile],1);
					}
					break;
				case "next":
					if(currentfile<filecount-1)
					{
						currentfile++;
						ShowImage((string)filelist[currentfile],1);
					}
					break;
				// zoomfit passes -1, which both zoom variants treat as reload-and-fit.
				case "zoomfit":
					ChangeZoom(-1);
					break;
				case "zoom050":
					ChangeZoom(50);
					break;
				case "zoom100":
					ChangeZoom(100);
					break;
				case "zoom200":
					ChangeZoom(200);
					break;
				case "slideshow":
					StartSlideshow();
					break;
				case "exif":
					ShowEXIFData(currentfile);
					break;
				// Archive members can't be deleted. For plain files DeleteFile does the work.
				case "delete":
					if(isArchiveFile)
					{
						MessageBox.Show("Deleting files in an archive-file is not supported.", "SimplePictureViewer", 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						DeleteFile(currentfile);
					}
					break;
				case "rotate090":
					RotateImage(90);
					break;
				case "rotate180":
					RotateImage(180);
					break;
				case "rotate270":
					RotateImage(270);
					break;
				default:
					break;
			}
		}
		///<summary>
		/// Handle toolstrip button clicks.
		/// </summary>
		//<-----------------------------------------------------------------------------
		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Toolbar actions are selected by Tag as well. Separators carry "sep" and end in the
			// default branch.
			string Message;
			string tag = e.ClickedItem.Tag.ToString();
			switch(tag)
			{
				case "return":
					Close();
					break;
				case "fullscreen":
					SwitchToFullscreen();
					break;
				case "previous":
					if(currentfile>0)
					{
						currentfile--;
						ShowImage((string)filelist[currentfile],1);
					}
					break;
				case "next":
					if(currentfile<filecount-1)
					{
						currentfile++;
						ShowImage((string)filelist[currentfile],1);
					}
					break;
				// Zoom in/out on a 10% grid: 49% goes up to 50%, and 50% goes up to 60%.
				// ChangeZoom clamps the result to 10..1000.
				case "zoomin":
					if(Math.IEEERemainder(currentzoom, 10)==0)
					{
						ChangeZoom(currentzoom+10);
					}
					else
					{
						ChangeZoom(((currentzoom/10)*10)+10);
					}
					break;
				case "zoomout":
					if(Math.IEEERemainder(currentzoom, 10)==0)
					{
						ChangeZoom(currentzoom-10);
					}
					else
					{
						ChangeZoom(((currentzoom/10)*10)-10);
					}
					break;
				case "zoomfit":
					ChangeZoom(-1);
					break;
				case "zoom100":
					ChangeZoom(100);
					break;
				case "slideshow":
					StartSlideshow();
					break;
				case "exif":
					ShowEXIFData(currentfile);
					break;
				case "delete":
					if(isArchiveFile)
					{
						MessageBox.Show("Deleting files in an archive-file is not supported.", "SimplePictureViewer", 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						DeleteFile(currentfile);
					}
					break;
				case "rotate090":
					RotateImage(90);
					break;
				case "rotate180":
					RotateImage(180);
					break;
				case "rotate270":
					RotateImage(270);
					break;
				// Writes a placemark file for the GPS position in the current file and opens it.
				case "location":
					ShowGPSLocation(currentfile);
					break;
				// The settings dialog is blocked while a slideshow runs. It is modal, so the
				// slideshow can't start while it is open.
				case "config":
					if(isSlideshow)
					{
						ShowMessage("Please don't do this while a slideshow is running.", 2000, 525);
						return;
					}
					frmSettings f = new frmSettings();
					f.ShowDialog();
					break;
				case "help":
					try
					{
						// The help PDF is expected beside the entry assembly and is opened through
						// the shell's file association. Any failure is reported.
						Message=Assembly.GetEntryAssembly().Location;
						Message=Path.GetDirectoryName(Message);
						Process.Start(Message+"\\SimplePictureViewer.pdf");
					}
					catch
					{
						MessageBox.Show("Could not open PDF-file.", "SimplePictureViewer", 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					break;
				case "about":
					frmAbout frmAbout = new frmAbout();
					frmAbout.ShowDialog();
					break;
				// Page buttons step within the current multi-page file. They are only visible when
				// it has more than one page.
				case "gonext":
					MultipageGotoNext();
					break;
				case "goprevious":
					MultipageGotoPrevious();
					break;
				case "gofirst":
					MultipageGotoFirst();
					break;
				case "golast":
					MultipageGotoLast();
					break;
				default:
					// No Op
					break;
			}
		}
		/// <summary>
		/// Handle mouse move.
		/// </summary>
		/// <param name="sender">Calling object.</param>
		/// <param name="e">Describes the event.</param>
		private void frmView_MouseMove(object sender, MouseEventArgs e)
		{
			// Log mouse move
		    LastMouseMove = DateTime.Now;

            // Scroll image
            if (isMouseScrolling)
            {
                // Deltas are previous minus current position. The stored position is updated
                // before scrolling so that each move scrolls only by its own increment.
                int DeltaX = MouseCurrentX - e.X;
                int DeltaY = MouseCurrentY - e.Y;

                MouseCurrentX = e.X;
                MouseCurrentY = e.Y;

                ScrollImageMouse(DeltaX, DeltaY);
            }
            // Show mouse
            if (isMouseHidden)
			{
				// Any mouse movement brings the hidden fullscreen cursor back. timerMouseHide
				// hides it again after two idle seconds.
				isMouseHidden=false;
				Cursor.Show();
			}

		}
		/// <summary>
		/// Handle mouse down-events.
		/// </summary>
		/// <param name="sender">Calling object.</param>
		/// <param name="e">Describes the event.</param>
		//<-----------------------------------------------------------------------------
		private void frmView_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts drag scrolling. The start point is recorded so that the
			// first move has a delta.
			if(e.Button==MouseButtons.Left)
			{
				isMouseScrolling=true;
				MouseCurrentX=e.X;
				MouseCurrentY=e.Y;
			}
		}
		/// <summary>
		/// Handle mouse up-events.
		/// </summary>
		/// <param name="sender">Calling object.</param>
		/// <param name="e">Describes the event.</param>
		//<-----------------------------------------------------------------------------
		private void frmView_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing the left button ends dragging. Other buttons leave the drag state alone.
			if(e.Button==MouseButtons.Left)
			{
				isMouseScrolling=false;
			}
		}
		/// <summary>
		/// Handle double-click-events.
		/// </summary>
		/// <param name="sender">Calling object.</param>
		/// <param name="e">Describes the event.</param>
		//<-----------------------------------------------------------------------------
		private void frmView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-click toggles between fullscreen and window mode.
			if(isFullscreen)
			{
				SwitchToWindow();
			}
			else
			{
				SwitchToFullscreen();
			}
		}
		/// <summary>
		/// Handle click event.
		/// </summary>
		/// <param name="sender">Calling object.</param>
		/// <param name="e">Describes the event.</param>
		//<-----------------------------------------------------------------------------
		private void frmView_MouseClick(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				// The menu is placed by adding the form's Location to the event's client-relative
				// point. The event may come from the form or from the picture box docked at its
				// origin.
				contextMenuStrip1.Show(e.X+this.Location.X, e.Y+Location.Y);
			}
		}
		/// <summary>
		/// Delete current displayed file.
		/// </summary>
		/// <param name="fileIndex">Index of current file.</param>
		//<-----------------------------------------------------------------------------
		private void DeleteFile(int fileIndex)
		{
			// Deletes the file at fileIndex, either to the recycle bin or directly, depending on
			// settings, then shows the file that moved into its place. The viewer closes when the
			// list becomes empty.
			bool isConfirmDelete, isRecycleBin;
			
			if(isSlideshow)
			{
				ShowMessage("Please don't do this while a slideshow is running.", 2000, 525);
				return;
			}
			
			// Settings are stored as strings, and only "1" turns an option on.
			if(settings.ConfirmDelete.Equals("1"))
			{
				isConfirmDelete=true;
			}
			else
			{
				isConfirmDelete=false;
			}
			if(settings.MoveToRecycleBin.Equals("1"))
			{
				isRecycleBin=true;
			}
			else
			{
				isRecycleBin=false;
			}

			FileInfo fi = new FileInfo((string)filelist[fileIndex]);
			// Long paths are refused before any confirmation is asked.
			if(Utils.isLongPath(fi))
			{
				MessageBox.Show("Path too long. Can not delete file.", "SimplePictureViewer", 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if(isConfirmDelete)
			{
				if(MessageBox.Show("Delete "+fi.Name+"?", "Confirm Delete", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button1)==DialogResult.No)
					return;
			}
			
			// If the file no longer exists, nothing is removed from the list and no message
			// appears.
			if(fi.Exists)
			{
				try
				{
					// The displayed image is released before the file is removed. The catch below
					// reloads it if deleting fails.
					image.Dispose();
					image=null;
					if(isRecycleBin)
					{
						SHFILEOPSTRUCT64 shf = new SHFILEOPSTRUCT64();
						shf.wFunc = FO_DELETE;
						// The shell expects a list of paths that ends in a double null, hence the
						// two extra null characters after the single path.
						shf.pFrom = fi.FullName+"\0"+"\0";
						shf.fFlags = (short)(FOF_ALLOWUNDO | FOF_NOCONFIRMATION);
						// moved to recycle bin ?
						if(SHFileOperation64(ref shf) != 0) throw new Exception();
					}
					else
					{
						fi.Delete();
					}
					// The index stays where it was, so it now points at the following file.
					// Example: deleting index 4 of 5 leaves a count of 4, and the index is pulled
					// back to 3.
					filelist.RemoveAt(fileIndex);
					filecount=filelist.Count;
					currentfile=fileIndex;
					if(filecount>0)
					{
						if(currentfile>filecount-1) currentfile=filecount-1;
						ShowImage((string)filelist[currentfile],1);
					}
					else
					{
						Close();
					}
				}
				catch(Exception ex)
				{
					// Any failure, including a non-zero shell result, reloads the still-listed
					// file at its page and reports the error text.
					ShowImage((string)filelist[fileIndex],currentpage);
					MessageBox.Show("Unable to delete file.\n\n"+ex.Message, "SimplePictureViewer", 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}
		/// <summary>
		/// Get EXIF infos and show them or save modified ones.
		/// </summary>
		/// <param name="fileIndex">Index of current file.</param>
		//<-----------------------------------------------------------------------------
		private void ShowEXIFData(int fileIndex)
		{
			// Opens the EXIF dialog for the file at fileIndex from a separate copy of the image.
			// If the user saved a comment, the comment is written back by saving to a temporary
			// file and replacing the original.
			FileInfo f = new FileInfo((string)filelist[fileIndex]);
			frmEXIF frmExif = new frmEXIF();
			FileInfo fn = null;
			EXIFTag taginfo;
			string[] tagstring = {"", ""};
			ListViewItem item;
			Image image;

			PropertyItem prop;
			// A random seven-digit suffix names the temporary file written next to the original
			// when saving.
			string postfix=new Random().Next(1000000, 9999999).ToString();
			FileStream inStream = null;
			MemoryStream inStreamArc = null;

			// The EXIF dialog is refused during a slideshow.
			if(isSlideshow)
			{
				ShowMessage("Please don't do this while a slideshow is running.", 2000, 525);
				return;
			}

			// Get EXIF first of all
            if (!isArchiveFile)
            {
                try
                {
                    // For plain files the stream stays open while the dialog is shown.
                    // Image.FromStream needs its stream for the image's lifetime, and it is closed
                    // only after saving or cancelling.
                    inStream  = f.OpenRead();
                    image     = Image.FromStream(inStream, true, true);
                }
                catch
                {
                    if (inStream != null) inStream.Close();
                    MessageBox.Show("Error reading file.", "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                // Archive members are extracted into memory with the cached password, or without
                // one when the cache returns an empty string.
                string password = pwcache.Get(ArchiveFilename);

                SevenZipExtractor extr;
                if (password.Equals(""))
                {
                    extr = new SevenZipExtractor(ArchiveFilename);
                }
                else
                {
                    extr = new SevenZipExtractor(ArchiveFilename, password);
                }

                inStreamArc=new MemoryStream();
                extr.ExtractFile((string) filelist[fileIndex], inStreamArc);
                extr.Dispose();
                try
                {
                    image = Image.FromStream(inStreamArc, true, true);
                }
                catch
                {
                    MessageBox.Show("Error reading file.", "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
			// EXIFImageInfo supplies taglist, whose values are EXIFTag entries with id,
			// description and value.
			EXIFImageInfo ifdinfo = new EXIFImageInfo(image);

			frmExif.textBox1.Text="";
			// Every tag with a non-empty value becomes a list row. The two comment tag ids are
			// also collected into the text box, joined by newlines when both are present.
			foreach(DictionaryEntry d in ifdinfo.taglist)
			{
				taginfo = (EXIFTag)d.Value;
				if(taginfo != null && !taginfo.value.Equals(""))
				{
					// Get comment
					if(taginfo.id==0x9286)
					{
						if(frmExif.textBox1.Text=="")
						{
							frmExif.textBox1.Text=taginfo.value;
						}
						else
						{
							frmExif.textBox1.Text=frmExif.textBox1.Text+"\n"+taginfo.value;
						}
					}
					if(taginfo.id==0x9c9b)
					{
						if(frmExif.textBox1.Text=="")
						{
							frmExif.textBox1.Text=taginfo.value;
						}
						else
						{
							frmExif.textBox1.Text=frmExif.textBox1.Text+"\n"+taginfo.value;
						}
					}
					tagstring[0]=taginfo.description;
					tagstring[1]=taginfo.value;
					item = new ListViewItem(tagstring);
					frmExif.listView1.Items.Add(item);
				}
			}
			// Archive members are read-only in the dialog, since there is no file to write back.
			frmExif.bReadOnly = isArchiveFile;
			frmExif.bIsArchive = isArchiveFile;
			frmExif.bIsJPG = Utils.isJPGFile(f.Name);
			frmExif.ShowDialog();
			if (inStreamArc != null)
			{
				inStreamArc.Close();
				inStreamArc.Dispose();
			}
			// Only when the dialog reports a saved comment is the file rewritten. Otherwise the
			// copy and its stream are released.
			if(frmExif.bSaveUserComment)
			{
				try
				{
					// Create new PropertyItem and use backup the old one
					try
					{
						// An existing property item is reused if present. PropertyItem has no
						// public constructor, so when the tag is missing one is taken from the
						// bundled dummy image and re-identified.
						prop = image.GetPropertyItem(0x9c9b);
					}
					catch
					{
						prop = SimplePictureViewer.Properties.Resources.dummy.GetPropertyItem(0x9286);
					}
					prop.Id    = 0x9c9b;
					// Comment text is stored as UTF-16 plus a two-byte terminator: "Hi" is 4 bytes
					// of text, so Len and Value are both 6 bytes. Type 1 marks the value as a byte
					// array.
					prop.Len   = Encoding.Unicode.GetBytes(frmExif.textBox1.Text).Length+2;
					prop.Value = Encoding.Unicode.GetBytes(frmExif.textBox1.Text+'\0');
					prop.Type  = 1;
					image.SetPropertyItem(prop);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Changing the comment failed.\n\n"+ex.Message, "SimplePictureViewer", 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				// The modified image is saved under the temporary name. The source stream and
				// image are released so that the original can be deleted, and the temporary file
				// is then renamed to the original name. On failure the temporary file is removed,
				// and in both cases the current file is reloaded for display.
				try
				{
					image.Save(f.FullName+postfix);

					// Release streams
					if (inStream != null)
					{
						inStream.Close();
						inStream.Dispose();
					}
					image.Dispose();
					image=null;

					// Exchange original with modified
					fn = new FileInfo(f.FullName+postfix);
					f.Delete();
					fn.MoveTo(f.FullName);
				}
				catch
				{
					try
					{
						if(fn != null) fn.Delete();
					}
					catch {}
					if (inStream != null) inStream.Close();
					if (image != null) image.Dispose();
					MessageBox.Show("   Saving the modified file failed.   ", "SimplePictureViewer", 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			
				// Show old file again
				ShowImage((string)filelist[currentfile],1);
			}
			else
			{
				// Release streams
				image.Dispose();
				// When no comment is saved, the copy and its file stream are released here. The
				// archive memory stream was already closed after the dialog.
				if (inStream != null)
				{
					inStream.Close();
					inStream.Dispose();
				}
			}
		}
		/// <summary>
		/// Extract GPS-location and create a KML-file and let Google Earth show it.
		/// </summary>
		/// <param name="fileIndex">Index of current file.</param>
		//<-----------------------------------------------------------------------------
		private void ShowGPSLocation(int fileIndex)
		{
			// Google xml-template
			string filename="";
			// Builds a placemark file from the GPS properties of the file at fileIndex and opens
			// it with whatever application is associated with .kml files. p1..p4 are the template
			// pieces around the name, the image path and the coordinates.
			string origfile="";
			// A single fixed file in the temp folder is reused and replaced on every call.
			string kmlpath=Path.GetTempPath()+"\\location.kml";
			string p1="<?xml version=\"1.0\" encoding=\"UTF-8\"?>"+
				"<kml xmlns=\"http://earth.google.com/kml/2.1\">" +
				"<Document>" +
				"<name>SimplePictureViewer</name>" +
				"<Folder>" +
				"<name>SimplePictureViewer</name>" +
				"<Placemark>" +
				"<name>";
			string p2="</name>"+
				"<description><![CDATA[<img src=\"";
			string p3="\" border=0 width=400>]]></description>" +
				"<Point>" +
				"<altitudeMode>relativeToGround</altitudeMode>" +
				"<coordinates>";
			string p4="</coordinates>" +
				"</Point>" +
				"</Placemark>" +
				"</Folder>" +
				"</Document>" +
				"</kml>";
			string LatDirectionStr="";
			string LongDirectionStr="";
			double LatitudeDecimal=0, LongitudeDecimal=0;

			// Location lookup is refused during a slideshow.
			if(isSlideshow)
			{
				ShowMessage("Please don't do this while a slideshow is running.", 2000, 525);
				return;
			}

			PropertyItem LatitudeRef, Latitude, LongitudeRef, Longitude;
			FileStream inStream = null;
			MemoryStream inStreamArc = null;
			Image image;

			// Read file
            if (!isArchiveFile)
            {
                // For archive members filename and origfile stay empty, so the placemark has no
                // name or image source.
                FileInfo f = new FileInfo((string)filelist[fileIndex]);
                if(f.Exists)
                {
                    filename  = f.Name;
                    origfile  = f.FullName;
                    inStream  = f.OpenRead();
                    try
                    {
                        image = Image.FromStream(inStream, true, true);
                    }
                    catch
                    {
                        inStream.Close();
                        MessageBox.Show("Error reading file.", "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Error reading file.", "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                string password = pwcache.Get(ArchiveFilename);

                SevenZipExtractor extr;
                if (password.Equals(""))
                {
                    extr = new SevenZipExtractor(ArchiveFilename);
                }
                else
                {
                    extr = new SevenZipExtractor(ArchiveFilename, password);
                }

                inStreamArc=new MemoryStream();
                extr.ExtractFile((string) filelist[fileIndex], inStreamArc);
                extr.Dispose();
                try
                {
                    image = Image.FromStream(inStreamArc, true, true);
                }
                catch
                {
                    MessageBox.Show("Error reading file.", "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // The four properties read here are, as their variable names say, latitude reference,
            // latitude, longitude reference and longitude. If any of them is missing,
            // GetPropertyItem throws and the message below is shown.
            try
            {
                // Get EXIF first of all
                LatitudeRef   = image.GetPropertyItem(1);
                Latitude      = image.GetPropertyItem(2);
                LongitudeRef  = image.GetPropertyItem(3);
                Longitude     = image.GetPropertyItem(4);

                // Release streams
                image.Dispose();
				if (inStream != null)
				{
					inStream.Close();
					inStream.Dispose();
				}
				if (inStreamArc != null)
				{
					inStreamArc.Close();
					inStreamArc.Dispose();
				}
			}
            catch
            {
                MessageBox.Show("No GPS information found in image.", "SimplePictureViewer", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                image.Dispose();
				if (inStream != null)
				{
					inStream.Close();
					inStream.Dispose();
				}
				if (inStreamArc != null)
				{
					inStreamArc.Close();
					inStreamArc.Dispose();
				}
				return;
            }

            // Storage in EXIF: N/S and E/W reference
            LatDirectionStr = Encoding.UTF8.GetString(LatitudeRef.Value);
            if (LatDirectionStr.Length > 1) 
	    {
                LatDirectionStr = LatDirectionStr.Substring(0, 1);
            }
            LongDirectionStr = Encoding.UTF8.GetString(LongitudeRef.Value);
            if (LongDirectionStr.Length > 1)
	    {
                LongDirectionStr = LongDirectionStr.Substring(0, 1);
            }

            // Stored in degrees, minutes, seconds
            ExifGPSRational tlat = new ExifGPSRational(Latitude.Value);
            LatitudeDecimal = tlat.ToDouble();
            if (string.Equals(LatDirectionStr, "S", StringComparison.InvariantCultureIgnoreCase))
	    {
                LatitudeDecimal = -LatitudeDecimal;
            }
            ExifGPSRational tlong = new ExifGPSRational(Longitude.Value);
            LongitudeDecimal = tlong.ToDouble();
            if (string.Equals(LongDirectionStr, "W", StringComparison.InvariantCultureIgnoreCase))
	    {
                LongitudeDecimal = -LongitudeDecimal;
            }

            // Create KML-file
            try
            {
                // Removing the old file is best effort. CreateText below overwrites an existing
                // file anyway.
                FileInfo inFile = new FileInfo(kmlpath);
                if(inFile.Exists)
                    inFile.Delete();
            }
            catch
            {
                // just fall through
            }

            try
            {
                StreamWriter writer = File.CreateText(kmlpath);
                writer.Write(p1);writer.Write(filename);writer.Write(p2);
                writer.Write(origfile);writer.Write(p3);
                // Coordinates are written longitude first, then latitude, separated by a comma.
                // Invariant formatting keeps the decimal point as '.', so 8.5 is never written as
                // "8,5", which would clash with the separator.
                writer.Write(LongitudeDecimal.ToString(NumberFormatInfo.InvariantInfo));writer.Write(",");
                writer.Write(LatitudeDecimal.ToString(NumberFormatInfo.InvariantInfo));
                writer.Write(p4);
                writer.Close();
            }
            catch
            {
                MessageBox.Show("Error creating the KML file.", "SimplePictureViewer", 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Pass kml-file to Google Earth
            try
            {
                // The shell opens the file with its associated application, and a failure is
                // reported to the user.
                Process.Start(kmlpath);
            }
            catch
            {
                MessageBox.Show("Unable to open file.\n\nAre you sure Google Earth is installed on this computer?", 
                    "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
		}
		/// <summary>
		/// Rotate image of current file by 90, 180 or 270 degree.
		/// </summary>
		/// <param name="angle">Rotation angle.</param>
		//<-----------------------------------------------------------------------------
		private void RotateImage(int angle)
		{
			// The bitmap held by the picture box, the same object as the image field, is rotated
			// in place. The file on disk is not changed. Angles other than 90, 180 and 270 rotate
			// nothing but still re-lay out.
			switch(angle)
			{
				case 90:
					zoomPicBox.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				case 180:
					zoomPicBox.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				case 270:
					zoomPicBox.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
			}
			// Re-applying the current zoom recomputes size and offsets with the swapped width and
			// height.
			ChangeZoom(currentzoom);
		}
		/// <summary>
		/// Return a specified image out of a normal image- or an archived file.
		/// </summary>
		/// <param name="Filename">Filename of image or archive.</param>
		/// <param name="PageNumber">Pagenumber of tiff or archive-member if it is a multi-page file.</param>
		/// <returns>The found image or an errorimage.</returns>
		//<-----------------------------------------------------------------------------
		private Image GetImage(string Filename, int PageNumber)
		{
			// Returns the image at a one-based page. PDFs are rendered at the configured DPI,
			// plain files are read from disk, and archive members are extracted into memory with
			// the cached password. A missing file or a load failure returns the bundled error
			// image.
			Image img=null;
			FileStream inStream=null;
			MemoryStream memoryStream=null;
			SevenZipExtractor extr=null;

			if(Utils.isPDFFile(Filename))
			{
				return QuickPDFWrapper.Instance.GetImage(Filename, PageNumber, settings.RenderPDFDPI);
			}
			// Pages arrive one-based and become zero-based frame indexes. Page 0 stays 0.
			if(PageNumber>0)
			{
				PageNumber--;
			}
			if(!isArchiveFile)
			{
				try
				{
					FileInfo f = new FileInfo(Filename);
					if(!f.Exists)
						return SimplePictureViewer.Properties.Resources.error;

					inStream=f.OpenRead();
					img = Image.FromStream(inStream, true, true);
					// Only multi-page TIFFs get a frame selected. Other formats show their first
					// frame.
					if(Utils.isMultipageTIFF(Filename, img))
					{
						if(PageNumber==0)
						{
							img.SelectActiveFrame(FrameDimension.Page, 1);
							img.SelectActiveFrame(FrameDimension.Page, 0);
						}
						else
						{
							img.SelectActiveFrame(FrameDimension.Page, PageNumber);
						}
					}
					inStream.Close();
					inStream.Dispose();
					return img;
				}
				catch
				{
					inStream.Close();
					inStream.Dispose();
					return SimplePictureViewer.Properties.Resources.error;
				}
			}
			else
			{
				try
				{
					if(!(new FileInfo(ArchiveFilename)).Exists)
						return SimplePictureViewer.Properties.Resources.error;

					// An empty cached password means the archive is opened without one.
					string password = pwcache.Get(ArchiveFilename);

					if(password.Equals(""))
					{
						extr = new SevenZipExtractor(ArchiveFilename);
					}
					else
					{
						extr = new SevenZipExtractor(ArchiveFilename, password);
					}

					memoryStream=new MemoryStream();
					extr.ExtractFile(Filename, memoryStream);
					extr.Dispose();
					img = Image.FromStream(memoryStream, true, true);
					if(Utils.isMultipageTIFF(Filename, img))
					{
						if(PageNumber==0)
						{
							img.SelectActiveFrame(FrameDimension.Page, 1);
							img.SelectActiveFrame(FrameDimension.Page, 0);
						}
						else
						{
							img.SelectActiveFrame(FrameDimension.Page, PageNumber);
						}
					}
					memoryStream.Close();
					memoryStream.Dispose();
					return img;
				}
				catch
				{
					extr.Dispose();
					memoryStream.Close();
					memoryStream.Dispose();
					return SimplePictureViewer.Properties.Resources.error;
				}
			}
		}
		/// <summary>
		/// Enlarge to fullscreen.
		/// </summary>
		//<-----------------------------------------------------------------------------
		private void SwitchToFullscreen()
		{
			// Fullscreen removes the toolbar, status bar and frame and maximizes the form. The
			// standard offsets drop to 0 so that the image may reach every screen edge.
			isFullscreen = true;
			toolStripMenuItemFullscreen.Visible=false;
			toolStripMenuItemWindow.Visible=true;
			statusStrip1.Visible=false;
			toolStrip1.Visible=false;
			this.FormBorderStyle=FormBorderStyle.None;
			this.WindowState = FormWindowState.Maximized;
			StandardHeightOffset=0;
			StandardWidthOffset=0;
			StatusStripHeight=0;
			zoomPicBox.Fullscreen=true;
			// A zoom above 100% is kept and only re-laid out. Otherwise the image is refitted to
			// the screen.
			if(currentzoom>100)
			{
				ChangeZoomFullscreen(currentzoom);
			}
			else
			{
				ShowImageFullscreen(filename, currentpage);
			}
            // The cursor is hidden at once, and the timer brings in the idle-hide logic after
            // later mouse moves.
            Cursor.Hide();
		    timerMouseHide.Enabled = true;
		    isMouseHidden = true;
        }
		/// <summary>
		/// Shrink to window mode.
		/// </summary>
		//<-----------------------------------------------------------------------------
		private void SwitchToWindow()
		{
			// Window mode restores the frame, bars and toolbar-based offsets. ChangeZoomWindow
			// then resizes the form around the current zoom.
			isFullscreen = false;
			toolStripMenuItemFullscreen.Visible=true;
			toolStripMenuItemWindow.Visible=false;
			statusStrip1.Visible=true;
			toolStrip1.Visible=true;
			this.FormBorderStyle=FormBorderStyle.FixedDialog;
			this.WindowState = FormWindowState.Normal;
			StandardHeightOffset=toolStrip1.Height;
			StandardWidthOffset=0;
			StatusStripHeight=statusStrip1.Height;
			zoomPicBox.Fullscreen=false;
			ChangeZoom(currentzoom);
            // The cursor is shown and auto-hide stops, so that window mode never hides the
            // pointer.
            Cursor.Show();
		    timerMouseHide.Enabled = false;
		    isMouseHidden = false;
        }
		///<summary>
		/// Handle click on interpolation down box.
		/// </summary>
		//<-----------------------------------------------------------------------------
		private void toolStripDropDownButtonInterpolation_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Exactly one interpolation item ends up checked. The stored setting uses the same
			// 1..4 codes the constructor reads.
			toolStripMenuItemIMBicubic.Checked=false;
			toolStripMenuItemIMBilinear.Checked=false;
			toolStripMenuItemIMHQBicubic.Checked=false;
			toolStripMenuItemIMHQBilinear.Checked=false;
			switch(e.ClickedItem.Tag.ToString())
			{
				case "IMBilinear":
					toolStripMenuItemIMBilinear.Checked=true;
					zoomPicBox.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.Bilinear;
					settings.InterpolationMode="1";
					break;
				case "IMBicubic":
					toolStripMenuItemIMBicubic.Checked=true;
					zoomPicBox.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.Bicubic;
					settings.InterpolationMode="2";
					break;
				case "IMHQBilinear":
					toolStripMenuItemIMHQBilinear.Checked=true;
					zoomPicBox.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
					settings.InterpolationMode="3";
					break;
				case "IMHQBicubic":
					toolStripMenuItemIMHQBicubic.Checked=true;
					zoomPicBox.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					settings.InterpolationMode="4";
					break;
				default:
					//Nop
					break;
			}
			// Both settings stores are saved so that the choice survives a restart.
			Properties.Settings.Default.Save();
			settings.Save();
			// The current file is reloaded at page 1 and refitted, which draws it with the new
			// interpolation.
			ShowImage((string)filelist[currentfile],1);
		}
		///<summary>
		/// Timer event to move to next file while running a slideshow
		/// </summary>
		//<-----------------------------------------------------------------------------
		private void timerSlideshow_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped while the next image loads, so a slow load can't queue extra
			// ticks. It restarts only after ShowImage returns.
			timerSlideshow.Stop();
			if(currentfile<filecount-1)
			{
				currentfile++;
				ShowImage((string)filelist[currentfile],1);
				timerSlideshow.Start();
			}
			else
			{
				// At the last file the slideshow starts again from the first file if repeat is on.
				// Otherwise it stops and the cursor is shown again.
				if(RepeatSlideshow)
				{
					currentfile=0;
					ShowImage((string)filelist[currentfile],1);
					timerSlideshow.Start();
				}
				else
				{
					isSlideshow = false;
					timerSlideshow.Enabled=false;
					Cursor.Show();
					ShowMessage("Slideshow cancelled.", 1000, 275);
				}
			}
		}
		///<summary>
		/// Set parameters of message-form and show it
		/// </summary>
		/// <param name="tMessage">Message itself.</param>
		/// <param name="iDelay">Automatic close timeout in ms.</param>
		/// <param name="iWidth">With of message-form in pixel.</param>
		//<-----------------------------------------------------------------------------
		private void ShowMessage(string tMessage, int iDelay, int iWidth)
		{
			// Shows a modal notice that closes itself after iDelay milliseconds, so the caller
			// waits until it has gone.
			frmMessage f = new frmMessage();
			f.SetCaption("");
			f.SetMessage(tMessage);
			f.SetInterval(iDelay);
			f.SetWidth(iWidth);
			f.SetHeight(100);
			f.ShowDialog();
		}
		///<summary>
		/// Configure and start slideshow.
		/// </summary>
		//<-----------------------------------------------------------------------------
		private void StartSlideshow()
		{
			// Reloads stored settings, lets the user confirm delay, fullscreen and repeat in a
			// modal dialog, saves the choices, and starts the timer. Cancelling the dialog leaves
			// everything unchanged.
			Properties.Settings.Default.Reload();
			frmSlideshow frmSlideshow = new frmSlideshow();
			frmSlideshow.SetDelay(settings.SlideshowDelay);
			if(settings.SlideshowFullscreen.Equals("1", StringComparison.InvariantCultureIgnoreCase))
			{
				frmSlideshow.SetFullscreen(true);
			}
			else
			{
				frmSlideshow.SetFullscreen(false);
			}
			if(settings.SlideshowRepeat.Equals("1", StringComparison.InvariantCultureIgnoreCase))
			{
				frmSlideshow.SetRepeat(true);
			}
			else
			{
				frmSlideshow.SetRepeat(false);
			}
			frmSlideshow.ShowDialog();
			if(frmSlideshow.DialogResult==DialogResult.Cancel) return;
			// This local holds the dialog's fullscreen choice and shadows the field of the same
			// name.
			bool isFullscreen=frmSlideshow.GetFullscreen();
			RepeatSlideshow=frmSlideshow.GetRepeat();
			SlideshowDelay=frmSlideshow.GetDelay();
			settings.SlideshowDelay=SlideshowDelay;
			if(isFullscreen)
			{
				settings.SlideshowFullscreen="1";
			}
			else
			{
				settings.SlideshowFullscreen="0";
			}
			if(RepeatSlideshow)
			{
				settings.SlideshowRepeat="1";
			}
			else
			{
				settings.SlideshowRepeat="0";
			}
			Properties.Settings.Default.Save();
			settings.Save();
			// A delay of 0 is replaced by 100 ms before use, because the timer does not accept a
			// zero interval. The settings keep the 0.
			if(SlideshowDelay==0) SlideshowDelay=100;
			isSlideshow = true;
			// Switching mode first and then fitting means every slideshow starts at fit zoom in
			// the chosen mode.
			if(isFullscreen)
			{
				SwitchToFullscreen();
				ChangeZoom(-1);
			}
			else
			{
				SwitchToWindow();
				ChangeZoom(-1);
			}
			// The cursor is hidden for the whole slideshow. Escape, Return or the end of the list
			// show it again.
			timerSlideshow.Interval=SlideshowDelay;
			timerSlideshow.Enabled=true;
			Cursor.Hide();
		}
		private void frmView_Shown(object sender, System.EventArgs e)
		{
			// Ensure the window is in front of the preview window
			TopMost=true;
			TopMost=false;
			// Activate gives this form the keyboard focus, so the shortcuts in frmView_KeyDown
			// work straight away.
			Activate();
		}

		private void toolStripTextBoxCurrent_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter or Tab in the page box jumps to the typed page.
			if(e.KeyCode==Keys.Return | e.KeyCode==Keys.Tab)
			{
				MultipageGotoPage();
			}
		}

		/// <summary>
		/// Page 1 of the current file. ShowImage also refits the zoom.
		/// </summary>
		private void MultipageGotoFirst()
		{
			ShowImage((string)filelist[currentfile],1);
		}
		/// <summary>
		/// The last page comes from the PDF wrapper, or from the frame count of the displayed image
		/// with 1 as fallback.
		/// </summary>
		private void MultipageGotoLast()
		{
			int pages;
			if (Utils.isPDFFile((string)filelist[currentfile]))
			{
				pages=QuickPDFWrapper.Instance.GetLastPageCount();
			}
			else
			{
				try
				{
					pages = zoomPicBox.Image.GetFrameCount(FrameDimension.Page);
				}
				catch
				{
					pages=1;
				}
			}
			ShowImage((string)filelist[currentfile],pages);
		}
		/// <summary>
		/// Steps forward from the page recorded in zoomPicBox.CurrentPage and does nothing past the
		/// last page.
		/// </summary>
		private void MultipageGotoNext()
		{
			int pages, nextpage;
			if (Utils.isPDFFile((string)filelist[currentfile]))
			{
				pages=QuickPDFWrapper.Instance.GetLastPageCount();
			}
			else
			{
				try
				{
					pages = zoomPicBox.Image.GetFrameCount(FrameDimension.Page);
				}
				catch
				{
					pages=1;
				}
			}
			nextpage=zoomPicBox.CurrentPage+1;
			if(nextpage<=pages)
			{
				ShowImage((string)filelist[currentfile],nextpage);
			}
		}
		private void MultipageGotoPrevious()
		{
			if (Utils.isPDFFile((string)filelist[currentfile]))
			{
				QuickPDFWrapper.Instance.GetLastPageCount();
			}
			else
			{
				try
				{
					zoomPicBox.Image.GetFrameCount(FrameDimension.Page);
				}
				catch
				{}
			}

			// Steps back from the recorded page and stops at page 1.
			int prevpage=zoomPicBox.CurrentPage-1;
			if(prevpage>0)
			{
				ShowImage((string)filelist[currentfile],prevpage);
			}
		}
		private void MultipageGotoPage()
		{
			// Focus returns to the picture box first, so that keys after the jump go to the form's
			// shortcuts, not the page box.
			zoomPicBox.Focus();
			int pages;
			if (Utils.isPDFFile((string)filelist[currentfile]))
			{
				pages=QuickPDFWrapper.Instance.GetLastPageCount();
			}
			else
			{
				try
				{
					pages = zoomPicBox.Image.GetFrameCount(FrameDimension.Page);
				}
				catch
				{
					pages=1;
				}
			}
			int newpage;
			// Non-numeric text or a page outside 1..pages is ignored, and the box keeps what was
			// typed.
			if(Int32.TryParse(toolStripTextBoxCurrent.Text, out newpage))
			{
				if(newpage>=1 & newpage<=pages)
				{
					ShowImage((string)filelist[currentfile],newpage);
				}
			}
		}

	    private void timerMouseHide_Tick(object sender, EventArgs e)
	    {
	        // The timer ticks every second and hides the cursor once it has been idle for two
	        // seconds. With the last move at t = 0, the cursor disappears at the first tick at or
	        // after 2 s, so between 2 and 3 s.
	        if (DateTime.Now - LastMouseMove >= HideMouseTimeout && !isMouseHidden)
	        {
	            isMouseHidden = true;
	            Cursor.Hide();
	        }
	    }

	    private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
	    {
	        // In fullscreen the cursor is shown and auto-hide paused while the context menu is
	        // open.
	        if (isFullscreen)
	        {
                timerMouseHide.Enabled = false;
	            isMouseHidden = false;
                Cursor.Show();
	        }
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // When the menu closes in fullscreen, the cursor is hidden again at once and auto-hide
            // resumes.
            if (isFullscreen)
            {
                timerMouseHide.Enabled = true;
                isMouseHidden = true;
                Cursor.Hide();
            }
        }
	}
}
