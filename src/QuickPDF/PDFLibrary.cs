/*
 * Forwards each call to a native PDF library through the shared `dll` binding, passing this
 * object's `instanceID` so that the native side acts on the right library instance. Every method
 * first checks whether `dll` is null and, if so, returns 0 without doing anything, so callers
 * cannot tell a missing binding from a native call that returned 0. `StoreCustomDataFromString` is
 * the only method here that does more than forward its arguments: it copies a managed byte array
 * into a native buffer before making the call.
 */
using System;
using System.Runtime.InteropServices;

namespace QuickPDF
{
	public partial class PDFLibrary
	{
		public int SignFile(string InputFileName, string OpenPassword, string SignatureFieldName, string OutputFileName, string PFXFileName, string PFXPassword, string Reason, string Location, string ContactInfo)
		{
			// A null binding means no native call can be made, so 0 is returned in place of a
			// native result.
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibrarySignFile(this.instanceID, InputFileName, OpenPassword, SignatureFieldName, OutputFileName, PFXFileName, PFXPassword, Reason, Location, ContactInfo);
		}
		public int SplitPageText(int Options)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibrarySplitPageText(this.instanceID, Options);
		}
		public int StartPath(double StartX, double StartY)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryStartPath(this.instanceID, StartX, StartY);
		}
		public int StoreCustomDataFromFile(string Key, string FileName, int Location, int Options)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryStoreCustomDataFromFile(this.instanceID, Key, FileName, Location, Options);
		}
		public int StoreCustomDataFromString(string Key, byte[] NewValue, int Location, int Options)
		{
			if (dll == null)
			{
				return 0;
			}
			// The array is pinned so the garbage collector cannot move it while the native side
			// reads from its address.
			GCHandle gCHandle = GCHandle.Alloc(NewValue, GCHandleType.Pinned);
			// Creates a native buffer sized to the whole array, for example 12 bytes for a 12-byte
			// value.
			IntPtr intPtr = dll.DebenuPDFLibraryCreateBuffer(this.instanceID, NewValue.Length);
			// Copies the pinned bytes into the native buffer, which the store call then reads.
			dll.DebenuPDFLibraryAddToBuffer(this.instanceID, intPtr, gCHandle.AddrOfPinnedObject(), NewValue.Length);
			int result = dll.DebenuPDFLibraryStoreCustomDataFromString(this.instanceID, Key, intPtr, Location, Options);
			// Releases the native buffer before the pin is freed, once the native call no longer
			// needs its contents.
			dll.DebenuPDFLibraryReleaseBuffer(this.instanceID, intPtr);
			gCHandle.Free();
			return result;
		}
		public int StringResultLength()
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryStringResultLength(this.instanceID);
		}
		public int TestTempPath()
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryTestTempPath(this.instanceID);
		}
		public int TransformFile(string InputFileName, string Password, string OutputFileName, int TransformType, int Options)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryTransformFile(this.instanceID, InputFileName, Password, OutputFileName, TransformType, Options);
		}
		public int UnlockKey(string LicenseKey)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryUnlockKey(this.instanceID, LicenseKey);
		}
		public int Unlocked()
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryUnlocked(this.instanceID);
		}
		public int UpdateAndFlattenFormField(int Index)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryUpdateAndFlattenFormField(this.instanceID, Index);
		}
		public int UpdateAppearanceStream(int Index)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryUpdateAppearanceStream(this.instanceID, Index);
		}
		public int UpdateTrueTypeSubsettedFont(string SubsetChars)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryUpdateTrueTypeSubsettedFont(this.instanceID, SubsetChars);
		}
		public int UseKerning(int Kern)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryUseKerning(this.instanceID, Kern);
		}
		public int UseUnsafeContentStreams(int SafetyLevel)
		{
			if (dll == null)
			{
				return 0;
			}
			return dll.DebenuPDFLibraryUseUnsafeContentStreams(this.instanceID, SafetyLevel);
		}
	}
}
