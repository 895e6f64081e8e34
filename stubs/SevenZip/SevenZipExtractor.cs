// Stand-in for SevenZipSharp (namespace SevenZip): the real package is not served and needs Windows'
// 7z.dll; this hands on to SharpCompress, with only the members this program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Readers;

namespace SevenZip
{
	public struct ArchiveFileInfo
	{
		public string FileName { get; set; }
		public ulong Size { get; set; }
		public bool IsDirectory { get; set; }
	}

	public class SevenZipExtractor : IDisposable
	{
		private string archiveFullName;
		private string password;
		private IArchive archive;

		public SevenZipExtractor(string archiveFullName)
			: this(archiveFullName, null)
		{
		}

		public SevenZipExtractor(string archiveFullName, string password)
		{
			this.archiveFullName = archiveFullName;
			this.password = password;
		}

		/// <summary>
		/// Opened on first use and read through, so headers that need a password that was not
		/// given (or a wrong one) throw here.
		/// </summary>
		private List<IArchiveEntry> Entries
		{
			get
			{
				if (archive == null)
				{
					archive = ArchiveFactory.Open(archiveFullName, new ReaderOptions { Password = password });
				}
				return archive.Entries.ToList();
			}
		}

		public int FilesCount
		{
			get { return Entries.Count; }
		}

		public IList<ArchiveFileInfo> ArchiveFileData
		{
			get
			{
				return Entries.Select(e => new ArchiveFileInfo { FileName = e.Key, Size = (ulong)e.Size, IsDirectory = e.IsDirectory }).ToList();
			}
		}

		public void ExtractFile(string fileName, Stream stream)
		{
			Entries.First(e => e.Key == fileName).WriteTo(stream);
		}

		public void Dispose()
		{
			if (archive != null)
			{
				archive.Dispose();
			}
		}
	}
}
