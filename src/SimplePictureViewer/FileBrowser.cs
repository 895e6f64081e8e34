/*
 * Fills a caller-supplied ListView with the contents of a folder or an archive, followed by every
 * drive and, when they exist, the Documents and Pictures folders. The form passes in its
 * ImageList, ListView, path Label and status ToolStripLabel through the Set methods. These must
 * all be set before ShowDirectory or ShowArchiveDirectory runs, because both methods use them
 * directly. Each item stores its full path in Name and a kind string in Tag ("directory", "file",
 * "archivefile", "drive", "specialfolder"). The Label text also acts as state: each show call
 * reads the previous path from it to reselect the entry just left, then overwrites it. Icons are
 * cached in the ImageList by key, so a key is added only once.
 */
using Alphaleonis.Win32.Filesystem;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SimplePictureViewer
{

	internal class FileBrowser
	{
		#region Declares

		private string MyDocumentsPath;
		private string MyDocumentsDisplayName;
		/// <summary>
		/// Set once in the constructor. It is true only when Documents exists and yields a
		/// non-empty name, and it decides whether both show methods append a Documents entry.
		/// </summary>
		private bool ShowMyDocuments;

		private string MyPicturesPath;
		private string MyPicturesDisplayName;
		/// <summary>
		/// Same rule as ShowMyDocuments, applied to the Pictures folder.
		/// </summary>
		private bool ShowMyPictures;

		/// <summary>
		/// Shared cache of archive passwords keyed by archive path, so an archive already opened
		/// with a password is not prompted for again.
		/// </summary>
		private PasswordCache pwcache;


		// SHGetFileInfo constants
		public const uint SHGFI_ICON = 0x000000100;     // get icon
		public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
		public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
		public const uint SHGFI_DISPLAYNAME = 0x000000200;   // get displayname

		/// <summary>
		/// Overwritten by GetIconSmall, GetIconLarge and GetDriveDisplayName with the value of
		/// their latest shell call.
		/// </summary>
		private IntPtr hPointer;
		/// <summary>
		/// Reused buffer that SHGetFileInfo fills; GetDriveDisplayName reads szDisplayName from it
		/// after each call.
		/// </summary>
		private SHFILEINFO shinfo = new SHFILEINFO();

		private ImageList imageList;
		private ListView listView;
		private Label label;
		private ToolStripLabel toolstriplabel;

		/// <summary>
		/// Managed copy of the shell's file info structure. The fixed string sizes of 260 and 80
		/// characters set its marshalled size, which is passed as cbSizeFileInfo.
		/// </summary>
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		};

		#endregion


		/// <summary>
		/// With SHGFI_DISPLAYNAME the shell writes the item's display name into psfi.szDisplayName;
		/// cbSizeFileInfo tells it how large the buffer is.
		/// </summary>
		[DllImport("shell32.dll")]
		public static extern IntPtr SHGetFileInfo(
		   string pszPath,
		   uint dwFileAttributes,
		   ref SHFILEINFO psfi,
		   uint cbSizeFileInfo,
		   uint uFlags);

		/// <summary>
		/// Frees a native icon handle; used after the icon has been cloned into a managed Icon.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern int DestroyIcon(IntPtr hIcon);



		//-------
		// constructor
		//------

		public FileBrowser()
		{
			// GetFolderPath returns an empty string when a special folder is not defined, and
			// IsValidDirectory then reports false for it.
			MyDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			MyPicturesPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

			pwcache = PasswordCache.Instance;

			// A special folder is shown only if it exists and GetDirectoryName returns a non-empty
			// name. GetDirectoryName also yields "" on a missing folder or an exception, so the
			// inner check covers a folder that fails after the first test.
			if (IsValidDirectory(MyDocumentsPath))
			{
				MyDocumentsDisplayName = GetDirectoryName(MyDocumentsPath);
				if (MyDocumentsDisplayName.Equals("", StringComparison.InvariantCultureIgnoreCase))
				{
					ShowMyDocuments = false;
					MyDocumentsDisplayName = "";
				}
				else
				{
					ShowMyDocuments = true;
				}
			}
			else
			{
				ShowMyDocuments = false;
				MyDocumentsDisplayName = "";
			}

			if (IsValidDirectory(MyPicturesPath))
			{
				MyPicturesDisplayName = GetDirectoryName(MyPicturesPath);
				if (MyPicturesDisplayName.Equals("", StringComparison.InvariantCultureIgnoreCase))
				{
					ShowMyPictures = false;
					MyPicturesDisplayName = "";
				}
				else
				{
					ShowMyPictures = true;
				}
			}
			else
			{
				ShowMyPictures = false;
				MyPicturesDisplayName = "";
			}
		}

		//-------
		// set
		//------

		public void SetImageList(ImageList il)
		{
			imageList = il;
		}
		public void SetListView(ListView lv)
		{
			listView = lv;
		}
		public void SetLabel(Label l)
		{
			label = l;
		}
		public void SetToolStripLabel(ToolStripLabel tsl)
		{
			toolstriplabel = tsl;
		}

		//-------
		// show
		//------

		public void ShowDirectory(string DirectoryName)
		{
			Icon icon;
			ListViewItem lvi;               // 追加するアイテム
			ListViewItem lvi_selected = null;   // 選択アイテム
			int iIconIndex;
			string iconKey;
			string PathOld;

			int n_files = 0;
			long f_size = 0;

			// The view is rebuilt from scratch on every call.
			listView.Items.Clear();

			// The label still holds the previous location; an entry whose Name equals it is
			// reselected. For example, moving from C:\a\b up to C:\a selects item b.
			PathOld = label.Text;

			// A missing path falls back to its drive root, then to the executable's folder.
			// DirectoryName is rewritten so the label shows the folder that is actually listed.
			DirectoryInfo DirInfo = new DirectoryInfo(DirectoryName);
			if (!DirInfo.Exists)
			{
				DirInfo = DirInfo.Root;
				if (!DirInfo.Exists)
				{
					DirInfo = new FileInfo(Application.ExecutablePath).Directory;
				}

				DirectoryName = DirInfo.FullName;
			}


			label.Text = DirectoryName;


			if (DirInfo.Exists)
			{

				// The ".." entry is added first and preselected, so it stays selected unless a
				// later entry matches the previous path. Drive roots have no parent and get no
				// ".." entry.
				if (DirInfo.Parent != null)
				{
					lvi = new ListViewItem("..");

					lvi.Tag = "directory";
					lvi.Name = DirInfo.Parent.FullName;

					lvi.ImageIndex = 0;
					listView.Items.Add(lvi);
					lvi_selected = lvi;
				}


				foreach (DirectoryInfo d in DirInfo.GetDirectories())
				{
					lvi = new ListViewItem(d.Name);
					lvi.Tag = "directory";
					// Reparse points such as symbolic links and junctions are built as items but
					// never added to the view.
					lvi.Name = d.FullName;

					// シンボリックリンクの除外
					if ((d.Attributes & System.IO.FileAttributes.ReparsePoint) != System.IO.FileAttributes.ReparsePoint)
					{
						// フォルダ（フォルダアイコン）
						if (!imageList.Images.ContainsKey("FolderIcon"))
						{
							// All folders share one "FolderIcon" image, fetched from the shell for
							// the first folder that needs it.
							icon = GetIconSmall(d.FullName);
							imageList.Images.Add("FolderIcon", icon);
						}

						iIconIndex = imageList.Images.IndexOfKey("FolderIcon");
						lvi.ImageIndex = iIconIndex;

						listView.Items.Add(lvi);

						// Reselects the subfolder that was shown before, which overrides the ".."
						// preselection.
						if (lvi.Name.Equals(PathOld))
						{
							lvi_selected = lvi;
						}
					}
				}


				// 表示用ファイルの数をカウントしてアレイを用意する
				int n = 0;
				// Two passes over GetFiles: the first counts non-system files to size the array
				// exactly, and the second fills it. Both passes must use the same filter so the
				// index stays within the array.
				foreach (FileInfo f in DirInfo.GetFiles())
				{
					if ((f.Attributes & System.IO.FileAttributes.System) != System.IO.FileAttributes.System)
					{
						n++;
					}
				}

				ListViewItem[] lvi_files = new ListViewItem[n];

				// Starts at -1 because it is incremented before each store, so the first file
				// lands at index 0.
				n = -1;
				foreach (FileInfo f in DirInfo.GetFiles())
				{
					if ((f.Attributes & System.IO.FileAttributes.System) != System.IO.FileAttributes.System)
					{
						lvi = new ListViewItem(f.Name);
						lvi.Tag = "file";
						lvi.Name = f.FullName;
						lvi.SubItems.Add(f.Length.ToString("n0"));
						lvi.SubItems.Add("");
						lvi.SubItems.Add("");


						n_files++;
						f_size += f.Length;


						// .exe, .ico and .icn files key their icon by full path, so each file gets
						// its own image. Other files share one icon per extension string as it
						// stands, so ".JPG" and ".jpg" become two separate keys.
						switch (f.Extension.ToLower())
						{
							case ".exe":
								iconKey = f.FullName;
								break;
							case ".ico":
								iconKey = f.FullName;
								break;
							case ".icn":
								iconKey = f.FullName;
								break;
							default:
								iconKey = f.Extension;
								break;
						}

						if (!imageList.Images.ContainsKey(iconKey))
						{
							icon = GetIconSmall(f.FullName);
							imageList.Images.Add(iconKey, icon);
						}

						iIconIndex = imageList.Images.IndexOfKey(iconKey);
						lvi.ImageIndex = iIconIndex;
						n++;
						lvi_files[n] = lvi;

						// The first file is selected only when nothing was preselected (no ".."
						// entry and no folder match). An exact match with the previous path
						// overrides it later.
						if (lvi_selected == null)
						{
							lvi_selected = lvi;
						}

						if (lvi.Name.Equals(PathOld))
						{
							lvi_selected = lvi;
						}
					}
				}

				// All file items are added in one AddRange call, after the folders.
				listView.Items.AddRange(lvi_files);
			}


			// Drives are appended after the folder contents on every listing. Each drive's icon is
			// fetched from the shell every time but stored only once, under the drive name.
			foreach (DriveInfo d in DriveInfo.GetDrives())
			{
				icon = GetIconSmall(d.Name);
				lvi = new ListViewItem(GetDriveDisplayName(d.Name));
				lvi.Tag = "drive";
				lvi.Name = d.Name;
				if (!imageList.Images.ContainsKey(d.Name))
				{
					imageList.Images.Add(d.Name, icon);
				}

				iIconIndex = imageList.Images.IndexOfKey(d.Name);
				lvi.ImageIndex = iIconIndex;
				listView.Items.Add(lvi);

				// Selection falls back to the first drive when the listing produced nothing to
				// select.
				if (lvi_selected == null)
				{
					lvi_selected = lvi;
				}
			}


			// Appended after the drives; the icon is stored under the folder path as its key.
			if (ShowMyDocuments)
			{
				icon = GetIconSmall(MyDocumentsPath);
				lvi = new ListViewItem(MyDocumentsDisplayName);
				lvi.Tag = "specialfolder";
				lvi.Name = MyDocumentsPath;
				if (!imageList.Images.ContainsKey(MyDocumentsPath))
				{
					imageList.Images.Add(MyDocumentsPath, icon);
				}

				iIconIndex = imageList.Images.IndexOfKey(MyDocumentsPath);
				lvi.ImageIndex = iIconIndex;
				listView.Items.Add(lvi);
			}


			if (ShowMyPictures)
			{
				icon = GetIconSmall(MyPicturesPath);
				lvi = new ListViewItem(MyPicturesDisplayName);
				lvi.Tag = "specialfolder";
				lvi.Name = MyPicturesPath;
				if (!imageList.Images.ContainsKey(MyPicturesPath))
				{
					imageList.Images.Add(MyPicturesPath, icon);
				}

				iIconIndex = imageList.Images.IndexOfKey(MyPicturesPath);
				lvi.ImageIndex = iIconIndex;
				listView.Items.Add(lvi);
			}


			// 1048576 is 1024×1024, so for example 3,145,728 bytes in total shows as "3.0MB".
			double f_size_mb = f_size / 1048576.0;
			toolstriplabel.Text = n_files.ToString() + " files (" + f_size_mb.ToString("n1") + "MB)";
			lvi_selected.Selected = true;
			lvi_selected.Focused = true;
			
			// Sort runs after selection is set, then EnsureVisible scrolls to the selected item in
			// its sorted position.
			listView.Sort();
			lvi_selected.EnsureVisible();
		}

		/// <summary>
		/// Here DirectoryName is an archive file path; its entries are read with SevenZipExtractor
		/// using a cached password or one the user types.
		/// </summary>
		public void ShowArchiveDirectory(string DirectoryName)
		{
			Icon icon;
			ListViewItem lvi;               // 追加するアイテム
			ListViewItem lvi_selected = null;   // 選択アイテム
			int iIconIndex;
			string PathOld;

			int n_files = 0;
			long f_size = 0;

			listView.Items.Clear();

			PathOld = label.Text;

			label.Text = DirectoryName;

			SevenZip.SevenZipExtractor extractor;
			FileInfo f = new FileInfo(DirectoryName);
			if (f.Exists)
			{
				// An empty cached password means none is known, so the archive is first opened
				// without one. Reading FilesCount is the probe: an exception from it leads to the
				// password prompt.
				string pw = pwcache.Get(DirectoryName);
				if (pw.Equals(""))
				{
					extractor = new SevenZip.SevenZipExtractor(DirectoryName);
					try
					{
						extractor.FilesCount.ToString();
					}
					catch
					{
						extractor.Dispose();
						// The user is asked for a password. Cancel or an empty entry sets
						// extractor to null, so no archive entries are listed.
						frmPassword f_pw = new frmPassword();
						f_pw.textBoxPassword.Text = "";
						f_pw.ShowDialog();
						if (f_pw.DialogResult == DialogResult.OK)
						{
							pw = f_pw.textBoxPassword.Text;
						}
						else
						{
							pw = "";
						}
						if (!pw.Equals(""))
						{
							extractor = new SevenZip.SevenZipExtractor(DirectoryName, pw);
							try
							{
								extractor.FilesCount.ToString();

								// Only a password with which FilesCount succeeds is cached. After
								// a wrong password the extractor is still set, so the listing
								// below runs with it inside its own try.
								pwcache.Add(DirectoryName, pw);
							}
							catch
							{
								MessageBox.Show("Password is incorrect.", "SimplePictureViewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else
						{
							extractor = null;
						}
					}
				}
				else
				{
					// A cached password is used directly without the FilesCount probe.
					extractor = new SevenZip.SevenZipExtractor(DirectoryName, pw);
				}
			}
			else
			{
				// A missing archive file lists only the drives and special folders.
				extractor = null;
			}


			if (extractor != null)
			{
				lvi = new ListViewItem("..");

				lvi.Tag = "directory";
				// The ".." entry returns to the previous location. When the label already showed
				// this archive, as on a refresh, it points to the archive's containing folder
				// instead.
				lvi.Name = PathOld;
				if (PathOld.Equals(DirectoryName))
				{
					FileInfo fParent = new FileInfo(DirectoryName);
					lvi.Name = fParent.DirectoryName;
				}

				lvi.ImageIndex = 0;
				listView.Items.Add(lvi);
				lvi_selected = lvi;



				// Directory entries inside the archive are skipped, and each file uses fi.FileName
				// as both its text and its Name. A read error is shown in a message box, and the
				// items added so far are kept.
				try
				{
					// アーカイブ内のファイルだけを一覧に追加する
					foreach (SevenZip.ArchiveFileInfo fi in extractor.ArchiveFileData)
					{
						if (!fi.IsDirectory)
						{
							lvi = new ListViewItem(fi.FileName);
							lvi.Tag = "archivefile";
							lvi.Name = fi.FileName;
							lvi.SubItems.Add(fi.Size.ToString("n0"));
							lvi.SubItems.Add("");
							lvi.SubItems.Add("");


							n_files++;
							f_size += (long)fi.Size;


							// ビュアーで表示できるか確認
							if (Utils.isViewableFile(lvi.Name))
							{
								// PDFなら既定アイコン
								if (Utils.isPDFFile(lvi.Name))
								{
									// Viewable non-PDF entries get the "icon_image.ico" image and
									// all others "icon_default.ico". These keys must already be in
									// the ImageList; otherwise IndexOfKey returns -1 and the item
									// shows no icon.
									iIconIndex = imageList.Images.IndexOfKey("icon_default.ico");
								}
								else
								{
									iIconIndex = imageList.Images.IndexOfKey("icon_image.ico");
								}
							}
							else
							{
								iIconIndex = imageList.Images.IndexOfKey("icon_default.ico");
							}
							lvi.ImageIndex = iIconIndex;

							listView.Items.Add(lvi);

							if (lvi_selected == null)
							{
								lvi_selected = lvi;
							}
						}
					}

				}
				catch (Exception e)
				{
					MessageBox.Show("Sorry! Something went wrong while trying to read from the archive.\n\n" + e.Message, "Oops", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// The extractor is disposed whether or not reading the entries succeeded.
					if (extractor != null)
					{
						extractor.Dispose();
					}
				}

			}

			// Same drive list as in ShowDirectory, again after the archive entries.
			foreach (DriveInfo d in DriveInfo.GetDrives())
			{
				icon = GetIconSmall(d.Name);
				lvi = new ListViewItem(GetDriveDisplayName(d.Name));
				lvi.Tag = "drive";
				lvi.Name = d.Name;
				if (!imageList.Images.ContainsKey(d.Name))
				{
					imageList.Images.Add(d.Name, icon);
				}

				iIconIndex = imageList.Images.IndexOfKey(d.Name);
				lvi.ImageIndex = iIconIndex;
				listView.Items.Add(lvi);

				if (lvi_selected == null)
				{
					lvi_selected = lvi;
				}
			}


			if (ShowMyDocuments)
			{
				icon = GetIconSmall(MyDocumentsPath);
				lvi = new ListViewItem(MyDocumentsDisplayName);
				lvi.Tag = "specialfolder";
				lvi.Name = MyDocumentsPath;
				if (!imageList.Images.ContainsKey(MyDocumentsPath))
				{
					imageList.Images.Add(MyDocumentsPath, icon);
				}

				iIconIndex = imageList.Images.IndexOfKey(MyDocumentsPath);
				lvi.ImageIndex = iIconIndex;
				listView.Items.Add(lvi);
			}


			if (ShowMyPictures)
			{
				icon = GetIconSmall(MyPicturesPath);
				lvi = new ListViewItem(MyPicturesDisplayName);
				lvi.Tag = "specialfolder";
				lvi.Name = MyPicturesPath;
				if (!imageList.Images.ContainsKey(MyPicturesPath))
				{
					imageList.Images.Add(MyPicturesPath, icon);
				}

				iIconIndex = imageList.Images.IndexOfKey(MyPicturesPath);
				lvi.ImageIndex = iIconIndex;
				listView.Items.Add(lvi);
			}

			// Same status text as ShowDirectory, counting only the archive's file entries; this
			// method does not call EnsureVisible.
			double f_size_mb = f_size / 1048576.0;
			toolstriplabel.Text = n_files.ToString() + " files (" + f_size_mb.ToString("n1") + "MB)";
			lvi_selected.Selected = true;
			lvi_selected.Focused = true;
			listView.Sort();
		}


		//-------
		// get
		//------
		private bool IsValidDirectory(string t)
		{
			// Any exception, for example from a malformed or empty path, counts as "not a
			// directory".
			try
			{
				DirectoryInfo dir = new DirectoryInfo(t);
				return dir.Exists;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Same pattern as IsValidDirectory, for files.
		/// </summary>
		private bool IsValidFile(string t)
		{
			try
			{
				FileInfo file = new FileInfo(t);
				return file.Exists;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the last path segment, or "" when the folder is missing or an exception occurs;
		/// the constructor treats "" as "do not show".
		/// </summary>
		private string GetDirectoryName(string t)
		{
			try
			{
				DirectoryInfo dir = new DirectoryInfo(t);
				if (dir.Exists)
				{
					return dir.Name;
				}
				else
				{
					return "";
				}

			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Same pattern as GetDirectoryName, for files.
		/// </summary>
		private string GetFilename(string t)
		{
			try
			{
				FileInfo file = new FileInfo(t);
				if (file.Exists)
				{
					return file.Name;
				}
				else
				{
					return "";
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Falls back to the WinLogo icon on any failure. The Clone gives an icon separate from the
		/// shell-returned handle, which is then destroyed.
		/// </summary>
		private Icon GetIconSmall(string t)
		{
			try
			{
				// Shell32Info comes from the Alphaleonis filesystem library; the Icon and
				// SmallIcon flags ask the shell for a small icon handle.
				Shell32Info shell32Info = new Shell32Info(t);
				hPointer = shell32Info.GetIcon(Shell32.FileAttributes.Icon | Shell32.FileAttributes.SmallIcon);
				Icon ixIcon = (Icon)Icon.FromHandle(hPointer).Clone();
				DestroyIcon(hPointer);
				int iw = ixIcon.Width;      // エラーが発生してもウィンドウが生成される魔法
				return ixIcon;
			}
			catch
			{
				return SystemIcons.WinLogo;
			}
		}

		/// <summary>
		/// Same steps as GetIconSmall, but requests the large icon, with the same WinLogo fallback.
		/// </summary>
		private Icon GetIconLarge(string t)
		{
			try
			{
				Shell32Info shell32Info = new Shell32Info(t);
				hPointer = shell32Info.GetIcon(Shell32.FileAttributes.Icon | Shell32.FileAttributes.LargeIcon);
				Icon ixIcon = (Icon)Icon.FromHandle(hPointer).Clone();
				DestroyIcon(hPointer);
				int iw = ixIcon.Width;      // エラーが発生してもウィンドウが生成される魔法
				return ixIcon;
			}
			catch
			{
				return SystemIcons.WinLogo;
			}
		}
		/// <summary>
		/// Returns the shell's display name for a drive path, or the path unchanged if the call
		/// throws.
		/// </summary>
		private string GetDriveDisplayName(string t)
		{
			try
			{
				hPointer = SHGetFileInfo(t, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), SHGFI_DISPLAYNAME);
				return shinfo.szDisplayName;
			}
			catch
			{
				return t;
			}
		}
	}
}
