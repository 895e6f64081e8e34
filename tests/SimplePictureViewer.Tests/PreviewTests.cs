/*
 * Starts frmPreview on a fresh picture folder, then drives its private handlers by reflection and
 * reads its private controls back. The tests cover browsing and parent navigation, column sorting
 * together with the ListViewSorter rules, the image preview, opening a zip and viewing its images
 * in frmView, bookmarks, a file named on the command line, and settings that survive a restart.
 * After most actions TestHelpers.Pump runs queued window messages before anything is checked.
 * Settings.Instance is shared by all the tests, so those that touch bookmarks clear all 100 slots
 * themselves.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimplePictureViewer.Tests
{
	/// <summary>
	/// The main window, started as Program starts it: browsing, sorting, preview, archives,
	/// bookmarks, the command-line file and the stored settings.
	/// </summary>
	public class PreviewTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder.
		/// </summary>
		private readonly string dir = TestHelpers.MakePictureFolder();

		public void Dispose()
		{
			// Closes every form a test opened, so no window carries over into the next test.
			TestHelpers.CloseAll();
		}

		private static ListView List(frmPreview p)
		{
			return TestHelpers.Field<ListView>(p, "listView1");
		}

		private static string[] Names(frmPreview p)
		{
			return List(p).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		private static void Open(frmPreview p, string text)
		{
			ListViewItem item = List(p).Items.Cast<ListViewItem>().First(i => i.Text == text);
			item.Selected = true;
			// Return on a selected item is how the list opens folders, archives and images.
			TestHelpers.Call(p, "listView1_KeyDown", List(p), new KeyEventArgs(Keys.Return));
			TestHelpers.Pump();
		}

		private static string Label(frmPreview p)
		{
			return TestHelpers.Field<Label>(p, "labelPath").Text;
		}

		[Fact]
		public void StartsOnLastFolderAndOpensFoldersDrivesAndParent()
		{
			frmPreview p = TestHelpers.StartPreview(dir);

			Assert.Equal(dir, Label(p));
			// The parent entry comes first, then folders, then files by name.
			Assert.Equal(new[] { "..", "sub", "a.jpg", "arc.zip", "b.png", "multi.tif", "notes.txt", "o6.tif" }, Names(p).Take(8).ToArray());
			ListViewItem a = List(p).Items.Cast<ListViewItem>().First(i => i.Text == "a.jpg");
			Assert.Equal(new FileInfo(Path.Combine(dir, "a.jpg")).Length.ToString("n0"), a.SubItems[1].Text);
			Assert.Contains(List(p).Items.Cast<ListViewItem>(), i => "drive".Equals(i.Tag));
			// sub is a folder, so only the six files are counted.
			Assert.Matches(@"^6 files \([0-9.,]+MB\)$", TestHelpers.Field<ToolStripStatusLabel>(p, "toolStripStatusLabelFiles").Text);

			Open(p, "sub");
			Assert.Equal(Path.Combine(dir, "sub"), Label(p));
			Open(p, "..");
			Assert.Equal(dir, Label(p));
			ListViewItem drive = List(p).Items.Cast<ListViewItem>().First(i => "drive".Equals(i.Tag));
			Open(p, drive.Text);
			// A drive item's Name holds the path that the label shows once it is opened.
			Assert.Equal(drive.Name, Label(p));
		}

		[Fact]
		public void ColumnClicksSortByNameAndSizeBothWays()
		{
			frmPreview p = TestHelpers.StartPreview(dir);
			Action<int> click = c => TestHelpers.Call(p, "listView1_ColumnClick", List(p), new ColumnClickEventArgs(c));

			// Expected order by size; this needs the six files to differ in length.
			string[] files = Directory.GetFiles(dir).Select(f => new FileInfo(f)).OrderBy(f => f.Length).Select(f => f.Name).ToArray();
			// Skip 2 leaves out ".." and "sub", which sort apart from files.
			string[] ascending = Names(p).Skip(2).Take(6).ToArray();

			// The list already sorts by name ascending, so clicking the same column reverses it.
			click(0); // same column: descending
			Assert.Equal(new[] { "..", "sub" }.Concat(ascending.Reverse()).ToArray(), Names(p).Take(8).ToArray());
			click(1); // size ascending
			Assert.Equal(files, Names(p).Skip(2).Take(6).ToArray());
			click(1); // size descending
			Assert.Equal(files.Reverse().ToArray(), Names(p).Skip(2).Take(6).ToArray());
			// Folders stay on top in both size directions.
			Assert.Equal(new[] { "..", "sub" }, Names(p).Take(2).ToArray());
		}

		[Fact]
		public void SorterRanksKindsAndKeepsParentFirst()
		{
			ListViewSorter sorter = new ListViewSorter();
			Func<string, string, ListViewItem> item = (text, tag) => new ListViewItem(text) { Tag = tag };
			ListViewItem parent = item("..", "directory"), dirB = item("b", "directory"), fileA = item("a", "file"),
				member = item("z", "archivefile"), drive = item("/", "drive"), special = item("home", "specialfolder");

			foreach (int order in new[] { 0, 1 })
			{
				sorter.SetSortOrder(order);
				// Both sort orders must rank kinds the same way: ".." first, then directory, file,
				// drive and special folder.
				Assert.True(sorter.Compare(parent, dirB) < 0);
				Assert.True(sorter.Compare(dirB, parent) > 0);
				Assert.True(sorter.Compare(dirB, fileA) < 0);
				Assert.True(sorter.Compare(fileA, drive) < 0);
				Assert.True(sorter.Compare(drive, special) < 0);
				Assert.True(sorter.Compare(special, dirB) > 0);
			}
			// The sorter was left at order 1 by the loop, so files, archive members among them,
			// compare in reverse: "a" comes after "z".
			Assert.True(sorter.Compare(fileA, member) > 0); // descending: files reversed
			sorter.SetSortOrder(0);
			Assert.True(sorter.Compare(fileA, member) < 0);
			// Drives compare equal whatever their names, so their relative order is not set by the
			// sorter.
			Assert.Equal(0, sorter.Compare(drive, item("/boot", "drive")));
			// With the size column, a directory still comes before an archive member in both
			// directions.
			sorter.SetSortColumn(1); // size ascending: directories before archive members
			Assert.True(sorter.Compare(dirB, member) < 0);
			Assert.True(sorter.Compare(member, dirB) > 0);
		}

		[Fact]
		public void SelectingAnImageShowsItsPreview()
		{
			frmPreview p = TestHelpers.StartPreview(dir);
			PictureBox preview = TestHelpers.Field<PictureBox>(p, "pictureBoxPreview");

			List(p).Items.Cast<ListViewItem>().First(i => i.Text == "a.jpg").Selected = true;
			// a.jpg in the picture folder is 800 pixels wide.
			Assert.Equal(800, preview.Image.Width);
			List(p).Items.Cast<ListViewItem>().First(i => i.Text == "notes.txt").Selected = true;
			// Selecting a file that is not an image clears the preview.
			Assert.Null(preview.Image);
		}

		[Fact]
		public void ArchiveListsItsImagesWhichOpenInTheViewer()
		{
			frmPreview p = TestHelpers.StartPreview(dir);

			Open(p, "arc.zip");
			Assert.Equal(Path.Combine(dir, "arc.zip"), Label(p));
			// Inside the zip there is no folder row, only ".." and then the members.
			Assert.Equal(new[] { "..", "a.jpg", "b.png" }, Names(p).Take(3).ToArray());
			Open(p, "a.jpg");
			frmView v = TestHelpers.OpenForm<frmView>();
			// The browser hides while the viewer is open and shows again when the viewer closes.
			Assert.False(p.Visible);
			// Position and count among the archive's two images.
			Assert.Equal("1 / 2", TestHelpers.Field<ToolStripStatusLabel>(v, "toolStripStatusLabelFileCount").Text);
			// Keys.Next is PageDown, which moves the viewer on to the next image.
			TestHelpers.Call(v, "frmView_KeyDown", v, new KeyEventArgs(Keys.Next));
			Assert.Equal("b.png", TestHelpers.Field<ToolStripStatusLabel>(v, "toolStripStatusLabelFilename").Text);
			Assert.Equal("1600x1200", TestHelpers.Field<ToolStripStatusLabel>(v, "toolStripStatusLabelSize").Text);

			TestHelpers.Call(v, "frmView_KeyDown", v, new KeyEventArgs(Keys.Escape));
			TestHelpers.Pump();
			Assert.True(p.Visible);
			Assert.Equal(Path.Combine(dir, "arc.zip"), Label(p));
			// On return, the browser selects the last image shown, not the one that was opened.
			Assert.Equal("b.png", List(p).SelectedItems[0].Text);
		}

		[Fact]
		public void BookmarksAreAddedOrganizedAndTakeYouThere()
		{
			// Clears every bookmark, so slot 0 is the first free one.
			for (int i = 0; i < 100; i++)
			{
				Settings.Instance.BookmarkNames[i] = "";
				Settings.Instance.BookmarkPaths[i] = "";
			}
			frmPreview p = TestHelpers.StartPreview(Path.Combine(dir, "sub"));
			ToolStripDropDownButton menu = TestHelpers.Field<ToolStripDropDownButton>(p, "toolStripDropDownButtonBookmarks");
			Action<ToolStripItem> click = item => TestHelpers.Call(p, "toolStripDropDownButtonBookmarks_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(item));

			click(menu.DropDownItems["toolStripMenuItemAddBookmark"]);
			ToolStripItem slot0 = menu.DropDownItems["toolStripMenuItem00"];
			// The folder's own name becomes the bookmark name.
			Assert.Equal("sub", slot0.Text);
			Assert.True(slot0.Available);
			// Empty slots are hidden from the menu, not removed from it.
			Assert.False(menu.DropDownItems["toolStripMenuItem01"].Available);

			// Leave the folder first, so following the bookmark has to move back.
			Open(p, "..");
			click(slot0);
			Assert.Equal(Path.Combine(dir, "sub"), Label(p));

			TestHelpers.Answer<frmBookmarksOrganize>(() => click(menu.DropDownItems["toolStripMenuItemOrganizeBookmarks"]), d =>
			{
				TestHelpers.Field<ListView>(d, "listViewBookmarks").Items[0].Selected = true;
				TestHelpers.Field<Button>(d, "buttonDelete").PerformClick();
				TestHelpers.Field<Button>(d, "buttonOK").PerformClick();
			}, DialogResult.OK);
			Assert.False(slot0.Available);
			Assert.Equal("", Settings.Instance.BookmarkPaths[0]);
		}

		[Fact]
		public void BookmarkSlotsFillTheFirstGapAndRunOut()
		{
			Bookmarks bookmarks = new Bookmarks();
			for (int i = 0; i < 100; i++)
			{
				Settings.Instance.BookmarkNames[i] = "n" + i;
				Settings.Instance.BookmarkPaths[i] = "/p" + i;
			}
			Assert.False(bookmarks.AddBookmark("x", "/x"));
			// Emptying only the path is enough to free slot 5, and the new bookmark takes the
			// first free slot.
			Settings.Instance.BookmarkPaths[5] = "";
			Assert.True(bookmarks.AddBookmark("x", "/x"));
			Assert.Equal("/x", Settings.Instance.BookmarkPaths[5]);
			Assert.Equal("x", Settings.Instance.BookmarkNames[5]);
			for (int i = 0; i < 100; i++)
			{
				Settings.Instance.BookmarkNames[i] = "";
				Settings.Instance.BookmarkPaths[i] = "";
			}
			// The cleared slots are saved, so stored settings do not keep the test bookmarks.
			Settings.Instance.Save();
		}

		[Fact]
		public void FileFromCommandLineIsSelectedAndShown()
		{
			frmPreview p = TestHelpers.StartPreview(Path.Combine(dir, "sub"));

			p.ShowDirectoryWithFileSelected(dir, "a.jpg", false, true);

			frmView v = TestHelpers.OpenForm<frmView>();
			Assert.Equal("a.jpg", TestHelpers.Field<ToolStripStatusLabel>(v, "toolStripStatusLabelFilename").Text);
			// The browser moves to the file's folder even though it started in sub.
			Assert.Equal(dir, Label(p));
			Assert.Equal("a.jpg", List(p).SelectedItems[0].Text);
		}

		[Fact]
		public void WindowSplitterAndLastFolderSurviveARestart()
		{
			frmPreview p = TestHelpers.StartPreview(dir);
			p.Bounds = new System.Drawing.Rectangle(120, 130, 420, 560);
			TestHelpers.Field<SplitContainer>(p, "splitContainer1").SplitterDistance = 280;
			Open(p, "arc.zip");
			// Closing stores the window bounds, the splitter and the folder.
			p.Close();
			TestHelpers.Pump();
			// Closing stores the splitter position.
			Assert.Equal(280, Settings.Instance.SplitterDistance);
			// Overwriting the values in memory shows that the new window reads them from the
			// stored settings, not from these.
			Settings.Instance.LastDirectory = "elsewhere";
			Settings.Instance.FormWidth = 1;

			frmPreview again = new frmPreview();
			again.Show();
			TestHelpers.Pump();

			// Although arc.zip was the last thing opened, the folder restored is the one holding
			// it.
			Assert.Equal(dir, Label(again));
			Assert.Equal(420, again.Width);
			Assert.Equal(560, again.Height);
			Assert.Equal(280, TestHelpers.Field<SplitContainer>(again, "splitContainer1").SplitterDistance);
		}
	}
}
