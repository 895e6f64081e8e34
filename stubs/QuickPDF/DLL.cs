// Stand-in for the native Quick PDF library (QuickPDF.dll, commercial, Windows only): the rest of
// QuickPDF.DLL, with only the calls that src/QuickPDF/*.cs makes. It renders nothing. The licence
// check stays in force: no key unlocks it, and every call answers as the locked library does
// (0, or no pointer).
using System;
using System.Collections.Generic;

namespace QuickPDF
{
	internal partial class DLL
	{
		/// <summary>
		/// The file name is ignored and nothing is loaded; the real wrapper loads this native
		/// library.
		/// </summary>
		public DLL(string dllFileName)
		{
			shutDownList = new List<int>();
		}

		public int DebenuPDFLibraryCreateLibrary()
		{
			// Always instance 1 in this stub; the real library returns a new instance ID per call.
			return 1;
		}

		public int DebenuPDFLibraryUnlockKey(int instanceID, string LicenseKey)
		{
			return 0;
		}

		public int DebenuPDFLibraryUnlocked(int instanceID)
		{
			return 0;
		}

		public int DebenuPDFLibraryLastErrorCode(int instanceID)
		{
			return 0;
		}

		public IntPtr DebenuPDFLibraryCreateBuffer(int instanceID, int BufferLength)
		{
			return IntPtr.Zero;
		}

		public int DebenuPDFLibraryAddToBuffer(int instanceID, IntPtr Buffer, IntPtr Source, int SourceLength)
		{
			return 0;
		}

		public int DebenuPDFLibraryReleaseBuffer(int instanceID, IntPtr Buffer)
		{
			return 0;
		}

		public int DebenuPDFLibraryStringResultLength(int instanceID)
		{
			return 0;
		}

		public int DebenuPDFLibraryDAOpenFileReadOnly(int instanceID, string InputFileName, string Password)
		{
			return 0;
		}

		public int DebenuPDFLibraryDAGetPageCount(int instanceID, int FileHandle)
		{
			return 0;
		}

		public int DebenuPDFLibraryDAFindPage(int instanceID, int FileHandle, int Page)
		{
			return 0;
		}

		public int DebenuPDFLibraryDAPageRotation(int instanceID, int FileHandle, int PageRef)
		{
			return 0;
		}

		public IntPtr DebenuPDFLibraryDARenderPageToString(int instanceID, int FileHandle, int PageRef, int Options, double DPI)
		{
			return IntPtr.Zero;
		}

		public int DebenuPDFLibraryDACloseFile(int instanceID, int FileHandle)
		{
			return 0;
		}

		public int DebenuPDFLibrarySetRenderCropType(int instanceID, int NewCropType)
		{
			return 0;
		}

		public int DebenuPDFLibrarySetJPEGQuality(int instanceID, int Quality)
		{
			return 0;
		}

		public int DebenuPDFLibraryLoadFromFile(int instanceID, string FileName, string Password)
		{
			return 0;
		}

		public IntPtr DebenuPDFLibraryGetInformation(int instanceID, int Key)
		{
			return IntPtr.Zero;
		}

		public int DebenuPDFLibraryPageCount(int instanceID)
		{
			return 0;
		}

		public int DebenuPDFLibrarySecurityInfo(int instanceID, int SecurityItem)
		{
			return 0;
		}

		public int DebenuPDFLibraryRemoveDocument(int instanceID, int DocumentID)
		{
			return 0;
		}

		public int DebenuPDFLibrarySelectedDocument(int instanceID)
		{
			return 0;
		}

		public int DebenuPDFLibrarySignFile(int instanceID, string InputFileName, string OpenPassword, string SignatureFieldName, string OutputFileName, string PFXFileName, string PFXPassword, string Reason, string Location, string ContactInfo)
		{
			return 0;
		}

		public int DebenuPDFLibrarySplitPageText(int instanceID, int Options)
		{
			return 0;
		}

		public int DebenuPDFLibraryStartPath(int instanceID, double StartX, double StartY)
		{
			return 0;
		}

		public int DebenuPDFLibraryStoreCustomDataFromFile(int instanceID, string Key, string FileName, int Location, int Options)
		{
			return 0;
		}

		public int DebenuPDFLibraryStoreCustomDataFromString(int instanceID, string Key, IntPtr NewValue, int Location, int Options)
		{
			return 0;
		}

		public int DebenuPDFLibraryTestTempPath(int instanceID)
		{
			return 0;
		}

		public int DebenuPDFLibraryTransformFile(int instanceID, string InputFileName, string Password, string OutputFileName, int TransformType, int Options)
		{
			return 0;
		}

		public int DebenuPDFLibraryUpdateAndFlattenFormField(int instanceID, int Index)
		{
			return 0;
		}

		public int DebenuPDFLibraryUpdateAppearanceStream(int instanceID, int Index)
		{
			return 0;
		}

		public int DebenuPDFLibraryUpdateTrueTypeSubsettedFont(int instanceID, string SubsetChars)
		{
			return 0;
		}

		public int DebenuPDFLibraryUseKerning(int instanceID, int Kern)
		{
			return 0;
		}

		public int DebenuPDFLibraryUseUnsafeContentStreams(int instanceID, int SafetyLevel)
		{
			return 0;
		}
	}
}
