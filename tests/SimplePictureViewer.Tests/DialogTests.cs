/*
 * Drives each dialog through TestHelpers.Answer, which acts on the dialog while ShowDialog runs
 * and then checks what the caller reads back afterwards. The tests cover the EXIF comment (which
 * can be saved only for a JPEG outside an archive), bookmark editing by slot with OK against
 * Cancel, frmMessage closing on its own timer, and the slideshow values surviving OK. Private
 * controls are reached by name through TestHelpers.Field, so renaming a control in a designer file
 * breaks these tests.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace SimplePictureViewer.Tests
{
	public class DialogTests
	{
		[Fact]
		public void ExifCommentOfJpegOutsideArchiveCanBeSaved()
		{
			frmEXIF f = new frmEXIF();
			f.bIsJPG = true;
			f.bIsArchive = false;
			f.bReadOnly = false;
			bool readOnly = true;
			TestHelpers.Answer<frmEXIF>(() => f.ShowDialog(), d =>
			{
				readOnly = d.textBox1.ReadOnly;
				d.textBox1.Text = "new comment";
				// Clicking save both sets bSaveUserComment and closes the dialog with OK, as the
				// Answer result requires.
				TestHelpers.Field<Button>(d, "buttonSave").PerformClick();
			}, DialogResult.OK);
			Assert.False(readOnly);
			Assert.True(f.bSaveUserComment);
			Assert.Equal("new comment", f.textBox1.Text);
		}

		[Fact]
		public void ExifCommentCannotBeSavedForNonJpegOrArchive()
		{
			// a PNG outside an archive, and a JPEG inside one (the caller sets bReadOnly = bIsArchive)
			foreach (bool isJpgInArchive in new bool[] { false, true })
			{
				frmEXIF f = new frmEXIF();
				f.bIsJPG = isJpgInArchive;
				f.bIsArchive = isJpgInArchive;
				// The caller sets bReadOnly to bIsArchive, so it follows the same flag here.
				f.bReadOnly = isJpgInArchive;
				bool readOnly = false;
				bool canSave = true;
				TestHelpers.Answer<frmEXIF>(() => f.ShowDialog(), d =>
				{
					readOnly = d.textBox1.ReadOnly;
					Button save = TestHelpers.Field<Button>(d, "buttonSave");
					canSave = save.Enabled;
					save.PerformClick();
				}, DialogResult.Cancel);
				Assert.True(readOnly);
				Assert.False(canSave);
				Assert.False(f.bSaveUserComment);
			}
		}

		private static frmBookmarksOrganize NewOrganizer()
		{
			frmBookmarksOrganize f = new frmBookmarksOrganize();
			for (int i = 0; i < 100; i++)
			{
				// An empty name and path mark a free slot; slot 1 stays free to prove the list
				// shows only used slots while keeping their slot numbers.
				f.BookmarkNames[i] = "";
				f.BookmarkPaths[i] = "";
			}
			f.BookmarkNames[0] = "A"; f.BookmarkPaths[0] = "/a";
			// slot 1 is free
			f.BookmarkNames[2] = "B"; f.BookmarkPaths[2] = "/b";
			f.BookmarkNames[3] = "C"; f.BookmarkPaths[3] = "/c";
			return f;
		}

		private static void Select(frmBookmarksOrganize d, int listIndex)
		{
			ListView list = TestHelpers.Field<ListView>(d, "listViewBookmarks");
			list.Items[listIndex].Selected = true;
		}

		[Fact]
		public void OrganizeBookmarksEditsSlotsAndOkSaves()
		{
			frmBookmarksOrganize f = NewOrganizer();
			int listed = 0;
			TestHelpers.Answer<frmBookmarksOrganize>(() => f.ShowDialog(), d =>
			{
				listed = TestHelpers.Field<ListView>(d, "listViewBookmarks").Items.Count;
				// move "C" (third in the list, slot 3) up: it swaps with "B" in slot 2
				Select(d, 2);
				TestHelpers.Field<Button>(d, "buttonUp").PerformClick();
				// delete "A" (first in the list, slot 0)
				Select(d, 0);
				TestHelpers.Field<Button>(d, "buttonDelete").PerformClick();
				// the list is now C (slot 2), B (slot 3); rename B
				Select(d, 1);
				TestHelpers.Field<TextBox>(d, "textBoxName").Text = "B2";
				TestHelpers.Field<Button>(d, "buttonRename").PerformClick();
				TestHelpers.Field<Button>(d, "buttonOK").PerformClick();
			}, DialogResult.OK);
			// Three used slots out of 100 means three list rows.
			Assert.Equal(3, listed);
			// Delete empties slot 0, and the up move swapped the contents of slots 2 and 3, so the
			// rename lands on slot 3 ("B" becomes "B2").
			Assert.Equal("", f.BookmarkNames[0]);
			Assert.Equal("", f.BookmarkPaths[0]);
			Assert.Equal("C", f.BookmarkNames[2]);
			Assert.Equal("/c", f.BookmarkPaths[2]);
			Assert.Equal("B2", f.BookmarkNames[3]);
			Assert.Equal("/b", f.BookmarkPaths[3]);
			Assert.True(f.bSaveChanges);
		}

		[Fact]
		public void OrganizeBookmarksCancelDoesNotSave()
		{
			frmBookmarksOrganize f = NewOrganizer();
			TestHelpers.Answer<frmBookmarksOrganize>(() => f.ShowDialog(), d =>
			{
				TestHelpers.Field<Button>(d, "buttonCancel").PerformClick();
			}, DialogResult.Cancel);
			Assert.False(f.bSaveChanges);
		}

		[Fact]
		public void MessageClosesItselfAfterInterval()
		{
			frmMessage f = new frmMessage();
			f.SetMessage("test");
			f.SetInterval(500);
			// a guard closes the dialog if it does not close on its own, so the test never hangs
			bool forced = false;
			// A WinForms timer ticks on the UI thread, which the modal loop of ShowDialog keeps
			// pumping, so the guard can close the form.
			Timer guard = new Timer();
			guard.Interval = 5000;
			guard.Tick += delegate { guard.Stop(); forced = true; f.Close(); };
			guard.Start();
			Stopwatch watch = Stopwatch.StartNew();
			f.ShowDialog();
			watch.Stop();
			guard.Stop();
			guard.Dispose();
			Assert.False(forced);
			// 400 rather than 500 leaves room for timer jitter; a close well before the interval
			// still fails.
			Assert.True(watch.ElapsedMilliseconds >= 400);
		}

		[Fact]
		public void SlideshowValuesRoundTripThroughOk()
		{
			frmSlideshow f = new frmSlideshow();
			// 0 is the NumericUpDown's default minimum, and the designer sets the maximum to
			// int.MaxValue, so any non-negative delay survives the round trip.
			f.SetDelay(0);
			f.SetFullscreen(true);
			f.SetRepeat(false);
			TestHelpers.Answer<frmSlideshow>(() => f.ShowDialog(), d =>
			{
				TestHelpers.Field<Button>(d, "buttonOK").PerformClick();
			}, DialogResult.OK);
			Assert.Equal(DialogResult.OK, f.DialogResult);
			Assert.Equal(0, f.GetDelay());
			Assert.True(f.GetFullscreen());
			Assert.False(f.GetRepeat());
		}
	}
}
