using System;
using System.Drawing;
using System.Drawing.Imaging;
using Alphaleonis.Win32.Filesystem;

namespace SimplePictureViewer
{
	/// <summary>
	/// File type tests shared by the browser and the viewer. Names may be full paths or archive
	/// member names; only the extension counts, in any case.
	/// </summary>
	static class Utils
	{
		private static string Extension(string name)
		{
			return System.IO.Path.GetExtension(name).ToLowerInvariant();
		}

		/// <summary>
		/// The image types the settings dialog associates, plus PDF while PDF support is on.
		/// </summary>
		public static bool isViewableFile(string name)
		{
			switch(Extension(name))
			{
				case ".bmp":
				case ".gif":
				case ".jpg":
				case ".jpeg":
				case ".jpe":
				case ".png":
				case ".tif":
				case ".tiff":
					return true;
				case ".pdf":
					return Settings.Instance.SupportPDF;
				default:
					return false;
			}
		}//end isViewableFile

		public static bool isPDFFile(string name)
		{
			return Extension(name) == ".pdf";
		}//end isPDFFile

		public static bool isJPGFile(string name)
		{
			string ext = Extension(name);
			return ext == ".jpg" || ext == ".jpeg" || ext == ".jpe";
		}//end isJPGFile

		/// <summary>
		/// The archive types SevenZipExtractor opens and the settings dialog associates.
		/// </summary>
		public static bool isArchiveFile(string name)
		{
			string ext = Extension(name);
			return ext == ".zip" || ext == ".cbz" || ext == ".rar" || ext == ".cbr" || ext == ".7z";
		}//end isArchiveFile

		public static bool isMultipageTIFF(string filename, Image img)
		{
			string ext = Extension(filename);
			if(ext != ".tif" && ext != ".tiff")
			{
				return false;
			}
			return img.GetFrameCount(FrameDimension.Page) > 1;
		}//end isMultipageTIFF

		/// <summary>
		/// True when the full path is longer than the Windows MAX_PATH of 260 characters.
		/// </summary>
		public static bool isLongPath(FileInfo fi)
		{
			return fi.FullName.Length > 260;
		}//end isLongPath
	}//end class Utils
}//end namespace
