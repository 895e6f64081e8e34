/*
 * Wraps a native PDF library. The constructor loads it through DLL and creates one library
 * instance, whose id is passed with every later call. Each method forwards its arguments with that
 * id and returns the native result unchanged. When loading failed, dll is null and each method
 * returns 0, an empty string or an empty byte array without calling into the library. Results the
 * library returns as pointers are copied into managed memory before returning.
 */
using System;
using System.Runtime.InteropServices;

namespace QuickPDF
{
	public partial class PDFLibrary
	{
		private DLL dll;
		/// <summary>
		/// Handle returned by DebenuPDFLibraryCreateLibrary; it stays 0 if loading failed, but then
		/// no wrapper reaches the library.
		/// </summary>
		private int instanceID;

		public PDFLibrary(string dllFileName)
		{
			// When the library cannot be loaded, dll stays null and every wrapper returns 0.
			try
			{
				dll = new DLL(dllFileName);
				// The instance must exist before its id can be handed to RegisterForShutdown.
				instanceID = dll.DebenuPDFLibraryCreateLibrary();
				dll.RegisterForShutdown(instanceID);
			}
			catch
			{
				// An exception from any of the three steps lands here, so dll is null even if an
				// instance had already been created.
				dll = null;
			}
		}
		public int DACloseFile(int FileHandle)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryDACloseFile(this.instanceID, FileHandle);
		}
		public int DAFindPage(int FileHandle, int Page)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryDAFindPage(this.instanceID, FileHandle, Page);
		}
		public int DAGetPageCount(int FileHandle)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryDAGetPageCount(this.instanceID, FileHandle);
		}
		public int DAOpenFileReadOnly(string InputFileName, string Password)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryDAOpenFileReadOnly(this.instanceID, InputFileName, Password);
		}
		public int DAPageRotation(int FileHandle, int PageRef)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryDAPageRotation(this.instanceID, FileHandle, PageRef);
		}
		public byte[] DARenderPageToString(int FileHandle, int PageRef, int Options, double DPI)
		{
			if (dll == null)
			{
				return new byte[0];
			}
			// The library keeps the rendered image in its own buffer; its length is read
			// separately and the bytes are copied out before the next call can replace them.
			IntPtr result = dll.DebenuPDFLibraryDARenderPageToString(this.instanceID, FileHandle, PageRef, Options, DPI);
			// A zero pointer means the library produced no image, and an empty array is returned.
			if (result == IntPtr.Zero)
			{
				return new byte[0];
			}
			// The byte count is read right after the render call, because it describes that call's
			// result buffer.
			byte[] bytes = new byte[dll.DebenuPDFLibraryStringResultLength(this.instanceID)];
			Marshal.Copy(result, bytes, 0, bytes.Length);
			return bytes;
		}
		public string GetInformation(int Key)
		{
			if (dll == null)
			{
				return "";
			}
			IntPtr result = dll.DebenuPDFLibraryGetInformation(this.instanceID, Key);
			if (result == IntPtr.Zero)
			{
				return "";
			}
			// The pointer is read as a null-terminated UTF-16 string.
			return Marshal.PtrToStringUni(result);
		}
		public int LastErrorCode()
		{
			if (dll == null)
			{
				return 0;
			}
			// Returns 0 when the library is not loaded, as well as whatever the native call
			// reports.
			return dll.DebenuPDFLibraryLastErrorCode(this.instanceID);
		}
		public int LoadFromFile(string FileName, string Password)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryLoadFromFile(this.instanceID, FileName, Password);
		}
		public int PageCount()
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryPageCount(this.instanceID);
		}
		public int RemoveDocument(int DocumentID)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryRemoveDocument(this.instanceID, DocumentID);
		}
		public int SecurityInfo(int SecurityItem)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibrarySecurityInfo(this.instanceID, SecurityItem);
		}
		public int SelectedDocument()
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibrarySelectedDocument(this.instanceID);
		}
		public int SetJPEGQuality(int Quality)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibrarySetJPEGQuality(this.instanceID, Quality);
		}
		public int SetRenderCropType(int NewCropType)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibrarySetRenderCropType(this.instanceID, NewCropType);
		}
	}
}
