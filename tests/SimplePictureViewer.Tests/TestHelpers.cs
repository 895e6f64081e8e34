using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimplePictureViewer.Tests
{
	/// <summary>
	/// Drives the program's forms the way a user would: private handlers are called by name, and
	/// a modal dialog opened meanwhile is answered from a timer on the same thread.
	/// </summary>
	static class TestHelpers
	{
		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		public static void Pump(int ms = 50)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			do { Application.DoEvents(); } while (DateTime.Now < end);
		}

		public static void CloseAll()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
			{
				f.Close();
			}
			Pump();
		}

		public static T OpenForm<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f is T && f.Visible) return (T)f;
			}
			return null;
		}

		/// <summary>
		/// A new folder with a subfolder "sub", a.jpg (800x600), b.png (1600x1200, larger than the
		/// screen), the test TIFFs o6.tif (Orientation 6) and multi.tif (3 pages), notes.txt, and
		/// arc.zip holding a.jpg and b.png.
		/// </summary>
		public static string MakePictureFolder()
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "spv" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "sub"));
			using (System.Drawing.Bitmap a = new System.Drawing.Bitmap(800, 600)) a.Save(System.IO.Path.Combine(dir, "a.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
			using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(1600, 1200)) b.Save(System.IO.Path.Combine(dir, "b.png"), System.Drawing.Imaging.ImageFormat.Png);
			foreach (string t in new[] { "o6.tif", "multi.tif" })
			{
				System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", t), System.IO.Path.Combine(dir, t));
			}
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "notes.txt"), "x");
			using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(System.IO.File.Create(System.IO.Path.Combine(dir, "arc.zip")), System.IO.Compression.ZipArchiveMode.Create))
			{
				foreach (string f in new[] { "a.jpg", "b.png" })
				{
					using (System.IO.Stream s = zip.CreateEntry(f).Open())
					{
						byte[] data = System.IO.File.ReadAllBytes(System.IO.Path.Combine(dir, f));
						s.Write(data, 0, data.Length);
					}
				}
			}
			return dir;
		}

		/// <summary>
		/// Starts the main window as Program does, on folder dir (stored as the last folder).
		/// </summary>
		public static frmPreview StartPreview(string dir)
		{
			Settings.Instance.LastDirectory = dir;
			Settings.Instance.SupportPDF = false;
			Settings.Instance.ConfirmDelete = "0";
			Settings.Instance.MoveToRecycleBin = "0";
			Settings.Instance.Save();
			frmPreview p = new frmPreview();
			p.Show();
			Pump();
			return p;
		}

		/// <summary>
		/// Runs action; when a form of type T opens modally, answer is called on it and the form
		/// is closed with result. Returns the form that was answered, or null if none opened.
		/// </summary>
		public static T Answer<T>(Action action, Action<T> answer, DialogResult result) where T : Form
		{
			T seen = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// A tick can come while ShowDialog is still showing the form, before its modal loop
				// starts, and the result set then can be lost: it is set again until the form is gone.
				if (seen != null)
				{
					if (seen.Visible) seen.DialogResult = result;
					return;
				}
				foreach (Form f in Application.OpenForms)
				{
					if (f is T && f.Visible && f.Modal)
					{
						seen = (T)f;
						if (answer != null) answer(seen);
						seen.DialogResult = result;
						return;
					}
				}
			};
			timer.Start();
			try { action(); } finally { timer.Stop(); timer.Dispose(); }
			return seen;
		}
	}
}
