// Stand-in for AlphaFS (Alphaleonis.Win32.Filesystem): the real package calls Windows' kernel32 and
// fails under Mono; this hands on to System.IO, with only the members this program calls.
using System;

namespace Alphaleonis.Win32.Filesystem
{
	public class DirectoryInfo
	{
		private System.IO.DirectoryInfo info;

		public DirectoryInfo(string path)
		{
			info = new System.IO.DirectoryInfo(path);
		}

		public bool Exists
		{
			get { return info.Exists; }
		}

		public DirectoryInfo Root
		{
			get { return new DirectoryInfo(info.Root.FullName); }
		}

		public string FullName
		{
			get { return info.FullName; }
		}

		public string Name
		{
			get { return info.Name; }
		}

		public DirectoryInfo Parent
		{
			get { return info.Parent == null ? null : new DirectoryInfo(info.Parent.FullName); }
		}

		public System.IO.FileAttributes Attributes
		{
			get { return info.Attributes; }
		}

		public DirectoryInfo[] GetDirectories()
		{
			return Array.ConvertAll(info.GetDirectories(), d => new DirectoryInfo(d.FullName));
		}

		public FileInfo[] GetFiles()
		{
			return Array.ConvertAll(info.GetFiles(), f => new FileInfo(f.FullName));
		}
	}

	public class FileInfo
	{
		private System.IO.FileInfo info;

		public FileInfo(string path)
		{
			info = new System.IO.FileInfo(path);
		}

		public DirectoryInfo Directory
		{
			get { return new DirectoryInfo(info.DirectoryName); }
		}

		public string DirectoryName
		{
			get { return info.DirectoryName; }
		}

		public bool Exists
		{
			get { return info.Exists; }
		}

		public string Name
		{
			get { return info.Name; }
		}

		public string FullName
		{
			get { return info.FullName; }
		}

		public long Length
		{
			get { return info.Length; }
		}

		public string Extension
		{
			get { return info.Extension; }
		}

		public System.IO.FileAttributes Attributes
		{
			get { return info.Attributes; }
		}

		public System.IO.FileStream OpenRead()
		{
			return info.OpenRead();
		}

		public void Delete()
		{
			info.Delete();
		}

		public void MoveTo(string destFileName)
		{
			info.MoveTo(destFileName);
		}
	}

	public class DriveInfo
	{
		public string Name { get; private set; }

		public static DriveInfo[] GetDrives()
		{
			return Array.ConvertAll(System.IO.DriveInfo.GetDrives(), d => new DriveInfo { Name = d.Name });
		}
	}

	public static class File
	{
		public static System.IO.StreamWriter CreateText(string path)
		{
			return System.IO.File.CreateText(path);
		}
	}

	public static class Shell32
	{
		[Flags]
		public enum FileAttributes
		{
			LargeIcon = 0x000,
			SmallIcon = 0x001,
			Icon = 0x100
		}
	}

	public class Shell32Info
	{
		/// <summary>
		/// The path is ignored in this stub, while AlphaFS keeps it to query the shell.
		/// </summary>
		public Shell32Info(string path)
		{
		}

		/// <summary>
		/// There is no Windows shell here, so no icon handle is returned.
		/// </summary>
		public IntPtr GetIcon(Shell32.FileAttributes iconAttributes)
		{
			return IntPtr.Zero;
		}
	}
}
