/*
 * Checks that FileBrowser lists the members of a plain zip and of a 7z whose file list is itself
 * encrypted into a ListView, with a count and size line in the status label. For the 7z, the
 * password comes either from PasswordCache ahead of time or from frmPassword when it is asked for.
 * Each archive test works on a fresh temp path, because PasswordCache.Instance is shared and keyed
 * by path, so a password cached in one test never unlocks the archive in another. The PDF tests
 * check that the library refuses the licence key and then opens no file.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimplePictureViewer.Tests
{
	public class ArchiveAndPdfTests
	{
		// tests/SimplePictureViewer.Tests/data/encrypted.7z: page1.png and page2.png, made with
		// "7z a -pspv-test -mhe=on", so even its file list needs the password.
		private const string ArchivePassword = "spv-test";

		private static string TempCopyOfEncrypted7z()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".7z");
			// The archive is read from a data folder under the test output directory, so it must
			// be copied there at build time.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "encrypted.7z"), path);
			return path;
		}

		private static ListView ShowArchive(string path, ToolStripLabel status)
		{
			// Blank 16x16 bitmaps stand in for the icons, so the list needs no icon files on disk.
			ImageList images = new ImageList();
			images.Images.Add("parent", new Bitmap(16, 16));
			images.Images.Add("icon_default.ico", new Bitmap(16, 16));
			images.Images.Add("icon_image.ico", new Bitmap(16, 16));
			ListView list = new ListView();
			FileBrowser browser = new FileBrowser();
			browser.SetImageList(images);
			browser.SetListView(list);
			browser.SetLabel(new Label());
			browser.SetToolStripLabel(status);
			browser.ShowArchiveDirectory(path);
			return list;
		}

		private static string[] ArchiveFiles(ListView list)
		{
			// Only items tagged "archivefile" count, so the parent entry is left out, and sorting
			// by name keeps the check free of the list's own order.
			return list.Items.Cast<ListViewItem>().Where(i => "archivefile".Equals(i.Tag)).Select(i => i.Name).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void ZipListsItsFilesWithCountAndSize()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
			using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
			{
				using (Stream s = zip.CreateEntry("a.jpg").Open()) s.Write(new byte[1048576], 0, 1048576);
				using (Stream s = zip.CreateEntry("b.txt").Open()) s.Write(new byte[524288], 0, 524288);
			}
			ToolStripLabel status = new ToolStripLabel();

			ListView list = ShowArchive(path, status);

			Assert.Equal(new[] { "a.jpg", "b.txt" }, ArchiveFiles(list));
			// 1048576 + 524288 = 1572864 bytes, which is 1.5 MB of 1024 x 1024 bytes; "n1" formats
			// it in the current culture, so with two entries the label reads "2 files (1.5MB)".
			Assert.Equal("2 files (" + 1.5.ToString("n1") + "MB)", status.Text);
		}

		[Fact]
		public void HeaderEncrypted7zListsWithCachedPassword()
		{
			string path = TempCopyOfEncrypted7z();
			PasswordCache.Instance.Add(path, ArchivePassword);

			ListView list = ShowArchive(path, new ToolStripLabel());

			Assert.Equal(new[] { "page1.png", "page2.png" }, ArchiveFiles(list));
		}

		[Fact]
		public void HeaderEncrypted7zAsksForPasswordAndCachesIt()
		{
			string path = TempCopyOfEncrypted7z();
			ListView list = null;

			// Answer fills in the password dialog when it appears and returns it; a non-null
			// result proves the dialog was really shown, and the last assert proves the typed
			// password was stored for this path.
			frmPassword asked = TestHelpers.Answer<frmPassword>(() => list = ShowArchive(path, new ToolStripLabel()), f => f.textBoxPassword.Text = ArchivePassword, DialogResult.OK);

			Assert.NotNull(asked);
			Assert.Equal(new[] { "page1.png", "page2.png" }, ArchiveFiles(list));
			Assert.Equal(ArchivePassword, PasswordCache.Instance.Get(path));
		}

		[Fact]
		public void PdfLicenceKeyIsRefused()
		{
			QuickPDF.PDFLibrary qp = new QuickPDF.PDFLibrary("QuickPDF.dll");

			// Any key gives 0 here, and the library stays locked afterwards.
			Assert.Equal(0, qp.UnlockKey("YOUR-QUICKPDF-LICENSE-KEY"));
			Assert.Equal(0, qp.Unlocked());
		}

		[Fact]
		public void PdfDoesNotOpenWhileLocked()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
			// A minimal one-page PDF is written, so a refusal to open can only come from the lock
			// and not from a broken file.
			File.WriteAllText(path, "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 100 100]>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n");
			QuickPDF.PDFLibrary qp = new QuickPDF.PDFLibrary("QuickPDF.dll");
			qp.UnlockKey("YOUR-QUICKPDF-LICENSE-KEY");

			// 0 is no file handle: the locked library opens nothing.
			Assert.Equal(0, qp.DAOpenFileReadOnly(path, ""));
		}
	}
}
