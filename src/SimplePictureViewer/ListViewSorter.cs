/*
 * Orders ListView rows for a file browser by name or by file size, in either direction, through
 * the non-generic IComparer that the ListView sort calls. Callers set the column (0 name, 1 size)
 * and the direction (0 ascending, 1 descending) with the setters, and Compare then picks one of
 * four comparison methods. Each row's Tag must be a string naming its kind. Rows of the same kind
 * are compared with each other; rows of different kinds are ordered directories, then files, then
 * drives, then special folders, in both directions. Only files change order when the direction
 * changes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alphaleonis.Win32.Filesystem;

namespace SimplePictureViewer
{
	/// <summary>
	/// Holds only the two mode fields, so one instance can be reused and reconfigured between
	/// sorts; the setters do not start a sort themselves.
	/// </summary>
	class ListViewSorter : IComparer
	{
		/// <summary>
		/// Direction: 0 is ascending and 1 is descending. Any other value makes Compare report
		/// every pair as equal.
		/// </summary>
		private int SortOrder;
		/// <summary>
		/// Column: 0 is the name column and 1 is the size column. Other values also make every pair
		/// equal.
		/// </summary>
		private int SortColumn;

		/// <summary>
		/// Starts in name-ascending mode.
		/// </summary>
		public ListViewSorter()
		{
			SortOrder = 0;
			SortColumn = 0;
		}

		/// <summary>
		/// Stores the value unchecked; see SortOrder for the accepted values.
		/// </summary>
		public void SetSortOrder(int i)
		{
			SortOrder = i;
		}

		public void SetSortColumn(int i)
		{
			SortColumn = i;
		}

		/// <summary>
		/// Casts both arguments to ListViewItem, so any other object throws InvalidCastException.
		/// Example: SortOrder 1 with SortColumn 0 reaches CompareFilenameDescending.
		/// </summary>
		public int Compare(object a, object b)
		{
			ListViewItem x = (ListViewItem)a;
			ListViewItem y = (ListViewItem)b;
			if(SortOrder == 0 && SortColumn == 0)
			{
				return CompareFilenameAscending(x, y);
			}
			if(SortOrder == 1 && SortColumn == 0)
			{
				return CompareFilenameDescending(x, y);
			}
			if (SortOrder == 0 && SortColumn == 1)
			{
				return CompareFilesizeAscending(x, y);
			}
			if(SortOrder == 1 && SortColumn == 1)
			{
				return CompareFilesizeDescending(x, y);
			}
			// Reached for any mode outside the four pairs above; every pair is then reported as
			// equal.
			return 0;
		}

		/// <summary>
		/// Returns a negative, zero or positive value as IComparer expects. Tag must be a non-null
		/// string, or the casts and the EndsWith and Equals calls throw. A file row is any row
		/// whose tag ends in "file"; the other kinds need an exact match. Text is compared with
		/// culture-sensitive String.CompareTo.
		/// </summary>
		private int CompareFilenameAscending(ListViewItem item1, ListViewItem item2)
		{
			if(((String)item1.Tag).EndsWith("file") && (((String)item2.Tag).EndsWith("file")))
			{
				// Example: "a.jpg" against "b.jpg" gives a negative value, so a.jpg is listed
				// first.
				return item1.Text.CompareTo(item2.Text);
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("directory"))
			{
				// The parent-directory entry ".." is pinned above every other directory.
				if(item1.Text.Equals(".."))
				{
					return -1;
				}
				if(item2.Text.Equals(".."))
				{
					return 1;
				}
				return item1.Text.CompareTo(item2.Text);
			}
			// Drives have no order among themselves, and neither do special folders, so the sort
			// may leave them in any relative order.
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("drive"))
			{
				return 0;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return 0;
			}
			// The pairs below fix the kind order directory, file, drive, special folder. Each pair
			// appears in both argument orders with opposite signs, so swapping the arguments flips
			// the result.
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).EndsWith("file"))
			{
				return -1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("drive"))
			{
				return 1;
			}
			// Reached only when at least one tag is none of the four kinds; such pairs count as
			// equal.
			return 0;
		}

		/// <summary>
		/// Uses the same kind order and directory rules as the ascending method. Only file names
		/// are reversed, so directories stay A to Z with ".." first even in descending mode.
		/// </summary>
		private int CompareFilenameDescending(ListViewItem item1, ListViewItem item2)
		{
			if(((String)item1.Tag).EndsWith("file") && (((String)item2.Tag).EndsWith("file")))
			{
				// The arguments are swapped to invert the order: "b.jpg" now sorts before "a.jpg".
				return item2.Text.CompareTo(item1.Text);
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("directory"))
			{
				if(item1.Text.Equals(".."))
				{
					return -1;
				}
				if(item2.Text.Equals(".."))
				{
					return 1;
				}
				return item1.Text.CompareTo(item2.Text);
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("drive"))
			{
				return 0;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return 0;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).EndsWith("file"))
			{
				return -1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("drive"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Compares files by size on disk, read through the imported Alphaleonis FileInfo from each
		/// row's Name, so Name must hold a path the file system can resolve. The lookup runs on
		/// every comparison, so a sort touches the disk for each file pair. Only tags exactly equal
		/// to "file" get a size comparison; every other case follows the same kind and directory
		/// rules as the name sort.
		/// </summary>
		private int CompareFilesizeAscending(ListViewItem item1, ListViewItem item2)
		{
			if(((String)item1.Tag).Equals("file") && ((String)item2.Tag).Equals("file"))
			{
				FileInfo fileInfo1 = new FileInfo(item1.Name);
				FileInfo fileInfo2 = new FileInfo(item2.Name);
				long filesize1 = fileInfo1.Length;
				long filesize2 = fileInfo2.Length;
				// Example: 2048 against 1024 bytes returns 1, so the larger file is listed after
				// the smaller one.
				if(filesize1 == filesize2)
				{
					return 0;
				}
				else if(filesize1 > filesize2)
				{
					return 1;
				}
				else if(filesize1 < filesize2)
				{
					return -1;
				}
			}
			// Directories have no size here, so they are still ordered by name, with ".." first.
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("directory"))
			{
				if(item1.Text.Equals(".."))
				{
					return -1;
				}
				if(item2.Text.Equals(".."))
				{
					return 1;
				}
				return item1.Text.CompareTo(item2.Text);
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("drive"))
			{
				return 0;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return 0;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).EndsWith("file"))
			{
				return -1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("drive"))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Mirrors the ascending size method with the file-size signs flipped. Directories, drives
		/// and special folders keep the ascending layout.
		/// </summary>
		private int CompareFilesizeDescending(ListViewItem item1, ListViewItem item2)
		{
			if(((String)item1.Tag).Equals("file") && ((String)item2.Tag).Equals("file"))
			{
				FileInfo fileInfo1 = new FileInfo(item1.Name);
				FileInfo fileInfo2 = new FileInfo(item2.Name);
				long filesize1 = fileInfo1.Length;
				long filesize2 = fileInfo2.Length;
				if(filesize1 == filesize2)
				{
					return 0;
				}
				else if(filesize1 > filesize2)
				{
					// Example: 2048 against 1024 bytes now returns -1, which puts the larger file
					// first.
					return -1;
				}
				else if(filesize1 < filesize2)
				{
					return 1;
				}
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("directory"))
			{
				if(item1.Text.Equals(".."))
				{
					return -1;
				}
				if(item2.Text.Equals(".."))
				{
					return 1;
				}
				return item1.Text.CompareTo(item2.Text);
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("drive"))
			{
				return 0;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return 0;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).EndsWith("file"))
			{
				return -1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).EndsWith("file"))
			{
				return 1;
			}
			if(((String)item1.Tag).EndsWith("file") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("drive"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("directory") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("directory"))
			{
				return 1;
			}
			if(((String)item1.Tag).Equals("drive") && ((String)item2.Tag).Equals("specialfolder"))
			{
				return -1;
			}
			if(((String)item1.Tag).Equals("specialfolder") && ((String)item2.Tag).Equals("drive"))
			{
				return 1;
			}
			return 0;
		}
	}
}
