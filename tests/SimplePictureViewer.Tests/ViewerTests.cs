/*
 * Each test builds a fresh picture folder, opens the main window on it and selects a file so that
 * frmView opens, then drives the viewer through its private key, click and mouse handlers by
 * reflection and checks its private fields and status labels. A dialog that opens modally during
 * an action is answered only if that action runs inside TestHelpers.Answer. Settings.Instance is
 * shared by every test, and StartPreview rewrites the folder and delete settings each time; the
 * assembly attribute in TestHelpers keeps tests from running in parallel. Dispose closes all forms
 * after each test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimplePictureViewer.Tests
{
	/// <summary>
	/// The viewer, opened from the main window as a user opens it.
	/// </summary>
	public class ViewerTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for every test, so each test gets its own folder. Its four
		/// images sort as a.jpg, b.png, multi.tif, o6.tif; notes.txt, arc.zip and sub are not
		/// counted, as the "n / 4" labels show.
		/// </summary>
		private readonly string dir = TestHelpers.MakePictureFolder();
		/// <summary>
		/// Set by Open and null before it; tests use it to check that the main window hides and
		/// returns.
		/// </summary>
		private frmPreview preview;

		public void Dispose()
		{
			TestHelpers.CloseAll();
		}

		/// <summary>
		/// Returns null if no visible frmView has opened after pumping, so a failure to open shows
		/// up as a NullReferenceException in the test.
		/// </summary>
		private frmView Open(string file)
		{
			preview = TestHelpers.StartPreview(dir);
			preview.ShowDirectoryWithFileSelected(dir, file, false, true);
			TestHelpers.Pump();
			return TestHelpers.OpenForm<frmView>();
		}

		/// <summary>
		/// Calls the handler directly, with no focus or message routing; modifiers combine into the
		/// key, so Keys.Control | Keys.PageUp arrives with Control set.
		/// </summary>
		private static void Key(frmView v, Keys key)
		{
			TestHelpers.Call(v, "frmView_KeyDown", v, new KeyEventArgs(key));
		}

		/// <summary>
		/// Items are found by Tag, not by name; First throws if no item carries the tag, which
		/// fails the test. tag.Equals(i.Tag) is false for items with no tag.
		/// </summary>
		private static void Click(frmView v, string tag)
		{
			ToolStrip bar = TestHelpers.Field<ToolStrip>(v, "toolStrip1");
			ToolStripItem item = bar.Items.Cast<ToolStripItem>().First(i => tag.Equals(i.Tag));
			TestHelpers.Call(v, "toolStrip1_ItemClicked", bar, new ToolStripItemClickedEventArgs(item));
		}

		private static string Status(frmView v, string name)
		{
			return TestHelpers.Field<ToolStripStatusLabel>(v, "toolStripStatusLabel" + name).Text;
		}

		private static int Zoom(frmView v)
		{
			return TestHelpers.Field<int>(v, "currentzoom");
		}

		/// <summary>
		/// Typed as object because the picture box is reached only through reflection; BoxField
		/// reads fields of that inner object.
		/// </summary>
		private static object Box(frmView v)
		{
			return TestHelpers.Field<object>(v, "zoomPicBox");
		}

		private static T BoxField<T>(frmView v, string name)
		{
			return TestHelpers.Field<T>(Box(v), name);
		}

		[Fact]
		public void ImageOpensFittedWithStatusBar()
		{
			// b.png is 1600x1200, larger than the screen, so it opens below 100% and is second of
			// the four images.
			frmView v = Open("b.png");

			Assert.False(preview.Visible);
			Assert.Equal("b.png", Status(v, "Filename"));
			Assert.Equal("1600x1200", Status(v, "Size"));
			Assert.Equal("2 / 4", Status(v, "FileCount"));
			Assert.True(Zoom(v) < 100);
			Assert.Equal(Zoom(v) + "%", Status(v, "Zoom"));
			// Screen.GetWorkingArea(v) is the working area of the monitor holding the viewer.
			Assert.True(BoxField<int>(v, "ImageHeight") <= Screen.GetWorkingArea(v).Height);
		}

		[Fact]
		public void StepsThroughTheFolderAndReturnsWithImageSelected()
		{
			frmView v = Open("a.jpg");

			// From a.jpg, Next goes to b.png; NumPad2 lands on multi.tif and NumPad9 on o6.tif,
			// the last. Escape then hides the viewer and shows the main window with the current
			// file selected.
			Key(v, Keys.Next);
			Assert.Equal("b.png", Status(v, "Filename"));
			Click(v, "previous");
			Assert.Equal("a.jpg", Status(v, "Filename"));
			Key(v, Keys.Prior); // at the first image: stays
			Assert.Equal("1 / 4", Status(v, "FileCount"));
			Key(v, Keys.NumPad2);
			Assert.Equal("multi.tif", Status(v, "Filename"));
			Key(v, Keys.NumPad9); // stops at the last image
			Assert.Equal("o6.tif", Status(v, "Filename"));

			Key(v, Keys.Escape);
			TestHelpers.Pump();
			Assert.False(v.Visible);
			Assert.True(preview.Visible);
			Assert.Equal("o6.tif", TestHelpers.Field<ListView>(preview, "listView1").SelectedItems[0].Text);
		}

		[Fact]
		public void ZoomsByKeysAndButtonsAndScrolls()
		{
			frmView v = Open("a.jpg");
			int fit = Zoom(v);

			// Worked numbers: D5 gives 50%, so 800 becomes 400 wide; Add goes 50 to 60; two
			// zoom-outs give 40; Multiply gives 100; two zoom-ins give 120, so each step is 10.
			Key(v, Keys.D5);
			Assert.Equal("50%", Status(v, "Zoom"));
			Assert.Equal(400, BoxField<int>(v, "ImageWidth"));
			Key(v, Keys.Add);
			Assert.Equal(60, Zoom(v));
			Click(v, "zoomout");
			Click(v, "zoomout");
			Assert.Equal(40, Zoom(v));
			Key(v, Keys.Multiply);
			Assert.Equal(100, Zoom(v));
			Click(v, "zoomin");
			Click(v, "zoomin");
			Assert.Equal(120, Zoom(v));

			ContextMenuStrip menu = TestHelpers.Field<ContextMenuStrip>(v, "contextMenuStrip1");
			TestHelpers.Call(v, "contextMenuStrip1_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items["toolStripMenuItemZoom200"]));
			Assert.Equal(200, Zoom(v)); // 1600x1200: more than the screen
			// Offsets are recorded before the arrow keys; a drop in either one counts as
			// scrolling.
			int x = BoxField<int>(v, "WidthOffset"), y = BoxField<int>(v, "HeightOffset");
			Control box = (Control)Box(v);
			foreach (Keys key in new[] { Keys.Right, Keys.Down })
			{
				// As a pressed key arrives at the focused picture box: WM_KEYDOWN, then KeyDown.
				Message m = Message.Create(box.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
				// A key that PreProcessMessage does not consume goes on to the box's protected
				// WndProc, as the message loop would pass it.
				if (!box.PreProcessMessage(ref m)) TestHelpers.Call(box, "WndProc", m);
			}
			Assert.True(BoxField<int>(v, "WidthOffset") < x || BoxField<int>(v, "HeightOffset") < y);
			int y2 = BoxField<int>(v, "HeightOffset");
			// Dragging down 20 pixels from (100,100) to (100,120) must change the vertical offset.
			TestHelpers.Call(v, "frmView_MouseDown", v, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
			TestHelpers.Call(v, "frmView_MouseMove", v, new MouseEventArgs(MouseButtons.Left, 0, 100, 120, 0));
			TestHelpers.Call(v, "frmView_MouseUp", v, new MouseEventArgs(MouseButtons.Left, 1, 100, 120, 0));
			Assert.NotEqual(y2, BoxField<int>(v, "HeightOffset"));

			// Home returns to the fitted zoom recorded when the image opened.
			Key(v, Keys.Home);
			Assert.Equal(fit, Zoom(v));
		}

		[Fact]
		public void FullscreenAndBackWithCursorHiding()
		{
			frmView v = Open("a.jpg");

			// Space enters fullscreen, which hides the toolbar and starts the cursor-hide timer; F
			// leaves it and restores all three.
			Key(v, Keys.Space);
			Assert.True(TestHelpers.Field<bool>(v, "isFullscreen"));
			Assert.Equal(FormBorderStyle.None, v.FormBorderStyle);
			Assert.False(TestHelpers.Field<ToolStrip>(v, "toolStrip1").Visible);
			Assert.True(TestHelpers.Field<Timer>(v, "timerMouseHide").Enabled);
			TestHelpers.Call(v, "frmView_MouseMove", v, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));
			Assert.False(TestHelpers.Field<bool>(v, "isMouseHidden"));
			// Moves the last mouse move three seconds back so that the next tick hides the cursor
			// without waiting; the helper can only read fields, so this one is written directly.
			v.GetType().GetField("LastMouseMove", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(v, DateTime.Now.AddSeconds(-3));
			TestHelpers.Call(v, "timerMouseHide_Tick", v, EventArgs.Empty);
			Assert.True(TestHelpers.Field<bool>(v, "isMouseHidden"));

			Key(v, Keys.F);
			Assert.False(TestHelpers.Field<bool>(v, "isFullscreen"));
			Assert.Equal(FormBorderStyle.FixedDialog, v.FormBorderStyle);
			Assert.True(TestHelpers.Field<ToolStrip>(v, "toolStrip1").Visible);
			Assert.False(TestHelpers.Field<Timer>(v, "timerMouseHide").Enabled);
		}

		[Fact]
		public void ExifOrientationIsApplied()
		{
			frmView v = Open("o6.tif"); // 60x40 stored, Orientation 6

			Assert.Equal("40x60", Status(v, "Size"));
		}

		[Fact]
		public void RotationTurnsTheImageInMemory()
		{
			// the image has been painted: libgdiplus must not see the painted bitmap rotated (ZoomPictureBox)
			frmView v = Open("a.jpg");

			// R turns 800x600 into 600x800, rotate270 turns it back, and rotate180 keeps the size;
			// moving away and back reloads the file unrotated.
			Key(v, Keys.R);
			Assert.Equal("600x800", Status(v, "Size"));
			Click(v, "rotate270");
			Assert.Equal("800x600", Status(v, "Size"));
			Click(v, "rotate180");
			Assert.Equal("800x600", Status(v, "Size"));
			Key(v, Keys.Next);
			Key(v, Keys.Prior); // reloaded from the file: as stored
			Assert.Equal("800x600", Status(v, "Size"));
		}

		[Fact]
		public void MultipageTiffPagesThroughButtonsBoxAndKeys()
		{
			frmView v = Open("multi.tif");
			// The page box is read after golast to show that it follows the current page.
			ToolStripTextBox page = TestHelpers.Field<ToolStripTextBox>(v, "toolStripTextBoxCurrent");

			Assert.Equal("/3", TestHelpers.Field<ToolStripLabel>(v, "toolStripLabelNoOfPages").Text);
			Click(v, "gonext");
			Assert.Equal(2, BoxField<int>(v, "CurrentPage"));
			Click(v, "golast");
			Assert.Equal("3", page.Text);
			Click(v, "goprevious");
			Click(v, "gofirst");
			Assert.Equal(1, BoxField<int>(v, "CurrentPage"));
			page.Text = "3";
			// Typing 3 and pressing Return in the page box jumps to page 3; Ctrl+PageUp then steps
			// back to page 2.
			TestHelpers.Call(v, "toolStripTextBoxCurrent_KeyDown", page, new KeyEventArgs(Keys.Return));
			Assert.Equal(3, BoxField<int>(v, "CurrentPage"));
			Key(v, Keys.Control | Keys.PageUp);
			Assert.Equal(2, BoxField<int>(v, "CurrentPage"));
			Key(v, Keys.Next); // without Ctrl: the next file
			Assert.Equal("o6.tif", Status(v, "Filename"));
		}

		[Fact]
		public void SlideshowAdvancesStopsAtTheEndAndEscCancels()
		{
			frmView v = Open("multi.tif");
			Timer timer = TestHelpers.Field<Timer>(v, "timerSlideshow");

			// The options are set on the dialog while it is open; closing with OK starts the show.
			TestHelpers.Answer<frmSlideshow>(() => Key(v, Keys.S), d =>
			{
				d.SetDelay(0);
				d.SetFullscreen(false);
				d.SetRepeat(false);
			}, DialogResult.OK);
			Assert.True(TestHelpers.Field<bool>(v, "isSlideshow"));
			// A delay of 0 is stored as 0 in Settings, yet the timer runs at 100 ms.
			Assert.Equal(100, timer.Interval);
			Assert.Equal(0, Settings.Instance.SlideshowDelay);
			// the last image ends the show with a message that closes itself
			TestHelpers.Answer<frmMessage>(() => { for (int i = 0; i < 40 && TestHelpers.Field<bool>(v, "isSlideshow"); i++) TestHelpers.Pump(100); }, null, DialogResult.OK);
			Assert.False(TestHelpers.Field<bool>(v, "isSlideshow"));
			// Starting at multi.tif without repeat, the show stops on o6.tif, the last image.
			Assert.Equal("o6.tif", Status(v, "Filename"));

			// A 60-second delay keeps the timer from firing, so Escape is what stops the show; it
			// shows a message and leaves the viewer open.
			TestHelpers.Answer<frmSlideshow>(() => Key(v, Keys.S), d => d.SetDelay(60000), DialogResult.OK);
			Assert.True(timer.Enabled);
			frmMessage said = TestHelpers.Answer<frmMessage>(() => Key(v, Keys.Escape), null, DialogResult.OK);
			Assert.NotNull(said);
			Assert.False(timer.Enabled);
			Assert.True(v.Visible);
		}

		[Fact]
		public void InterpolationChoiceIsUsedAndStored()
		{
			frmView v = Open("a.jpg");
			ToolStripDropDownButton drop = TestHelpers.Field<ToolStripDropDownButton>(v, "toolStripDropDownButtonInterpolation");

			TestHelpers.Call(v, "toolStripDropDownButtonInterpolation_DropDownItemClicked", drop, new ToolStripItemClickedEventArgs(drop.DropDownItems["toolStripMenuItemIMBilinear"]));

			Assert.Equal(System.Drawing.Drawing2D.InterpolationMode.Bilinear, BoxField<System.Drawing.Drawing2D.InterpolationMode>(v, "InterpolationMode"));
			Assert.True(((ToolStripMenuItem)drop.DropDownItems["toolStripMenuItemIMBilinear"]).Checked);
			// Changing the value in memory and reloading proves the choice was written to the
			// stored settings.
			Settings.Instance.InterpolationMode = "4";
			Settings.Instance.Load();
			Assert.Equal("1", Settings.Instance.InterpolationMode);
		}

		[Fact]
		public void ExifDialogListsTheTagsOfATiff()
		{
			frmView v = Open("o6.tif");
			string[] rows = null;
			bool saveable = true;

			TestHelpers.Answer<frmEXIF>(() => Key(v, Keys.E), d =>
			{
				// The rows are read inside the answer because the dialog is closed right after it;
				// each becomes "name=value".
				rows = d.listView1.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
				saveable = d.bIsJPG;
			}, DialogResult.Cancel);

			Assert.Contains("Camera make=TestMake", rows);
			Assert.Contains("Orientation=6", rows);
			Assert.False(saveable);
		}

		[Fact]
		public void ExifValuesAreTextByType()
		{
			// a JPEG's EXIF loads under Mono only through a file path
			using (Bitmap image = new Bitmap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "exif.jpg")))
			{
				EXIFImageInfo info = new EXIFImageInfo(image);
				// Tags are looked up in taglist by their numeric id.
				Func<int, string> value = id => ((EXIFTag)info.taglist[id]).value;

				Assert.Equal("TestCam", value(0x010F)); // ASCII
				Assert.Equal("Camera make", ((EXIFTag)info.taglist[0x010F]).description);
				Assert.Equal("1", value(0x0112)); // SHORT
				Assert.Equal(0.5.ToString(), value(0x829A)); // RATIONAL
				// The GPS value must match ExifGPSRational's own text for property item 2.
				Assert.Equal(new ExifGPSRational(image.GetPropertyItem(2).Value).ToString(), value(0x0002));
				Assert.StartsWith("35", value(0x0002));
				Assert.Equal("hello comment", value(0x9286)); // without its character code
				Assert.Equal("xp text", value(0x9C9B)); // UTF-16
				Assert.Equal("Tag 0x9101", ((EXIFTag)info.taglist[0x9101]).name); // not in the table
			}
		}

		[Fact]
		public void LocationWithoutGpsSaysSo()
		{
			// bad.png sorts after b.png, so two Next steps from a.jpg reach it.
			File.WriteAllText(Path.Combine(dir, "bad.png"), "not an image");
			frmView v = Open("a.jpg");
			Func<string> location = () =>
			{
				// Answer<Form> catches any modal form, here the message box opened by the location
				// button.
				Form said = TestHelpers.Answer<Form>(() => Click(v, "location"), null, DialogResult.OK);
				// Mono's message box keeps its text in a private field
				return string.Join("|", said.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Select(f => f.GetValue(said) as string));
			};

			Assert.Contains("No GPS information", location());
			Key(v, Keys.Next);
			Key(v, Keys.Next);
			Assert.Equal("bad.png", Status(v, "Filename"));
			Assert.Contains("Error reading file.", location());
		}

		[Fact]
		public void DeleteRemovesTheFileAndShowsTheNext()
		{
			frmView v = Open("a.jpg");

			Settings.Instance.ConfirmDelete = "1";
			// With confirmation on, answering No keeps the file.
			TestHelpers.Answer<Form>(() => Key(v, Keys.Delete), null, DialogResult.No);
			Assert.True(File.Exists(Path.Combine(dir, "a.jpg")));

			Settings.Instance.ConfirmDelete = "0";
			Click(v, "delete");
			Assert.False(File.Exists(Path.Combine(dir, "a.jpg")));
			Assert.Equal("b.png", Status(v, "Filename"));
			// After a.jpg is deleted without asking, b.png shows as the first of three.
			Assert.Equal("1 / 3", Status(v, "FileCount"));

			Settings.Instance.MoveToRecycleBin = "1"; // no Windows shell here: the delete fails
			Assert.NotNull(TestHelpers.Answer<Form>(() => Key(v, Keys.Delete), null, DialogResult.OK));
			v.Refresh(); // the image is shown again
			Assert.Equal("1600x1200", Status(v, "Size"));
			// Zooming after the failed delete shows the viewer still works, and the file is still
			// there.
			Key(v, Keys.Add);
			Assert.True(File.Exists(Path.Combine(dir, "b.png")));
		}

		[Fact]
		public void SettingsDialogStoresDeletionAndPdfDpi()
		{
			frmView v = Open("a.jpg");
			Action<string, bool> configure = (dpi, confirm) => TestHelpers.Answer<frmSettings>(() => Click(v, "config"), d =>
			{
				TestHelpers.Field<TextBox>(d, "textBoxRenderPDFDPI").Text = dpi;
				TestHelpers.Field<CheckBox>(d, "checkBoxConfirm").Checked = confirm;
				// OK is clicked inside the answer so the dialog's own OK handler stores the
				// values.
				TestHelpers.Field<Button>(d, "buttonOK").PerformClick();
			}, DialogResult.OK);

			configure("600", true);
			Assert.Equal(600, Settings.Instance.RenderPDFDPI);
			Assert.Equal("1", Settings.Instance.ConfirmDelete);
			configure("59", false);
			// A value of 59 is stored as 150, and the text abc leaves 150 in place.
			Assert.Equal(150, Settings.Instance.RenderPDFDPI);
			Assert.Equal("0", Settings.Instance.ConfirmDelete);
			configure("abc", false);
			Assert.Equal(150, Settings.Instance.RenderPDFDPI);
		}

		[Fact]
		public void AboutShowsItsDialogAndTheManualLiesNextToTheExe()
		{
			frmView v = Open("a.jpg");

			Assert.NotNull(TestHelpers.Answer<frmAbout>(() => Click(v, "about"), null, DialogResult.OK));
			// The manual is checked only for being present in the output folder.
			Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimplePictureViewer.pdf")));
		}
	}
}
