/*
 * Wraps one shared PDF library object to render PDF pages as System.Drawing images and to read a
 * document's page count, security flags and per-page rotation. Passwords come from PasswordCache.
 * Previews try only the cached password, while full renders also try the last password used and
 * then ask the user, storing the new answer in the cache. The page count from the latest render
 * call is kept for GetLastPageCount, so it must be read after the call it belongs to.
 */
using System;
using QuickPDF;

namespace SimplePictureViewer
{	
	internal class QuickPDFWrapper
	{
		public static readonly QuickPDFWrapper Instance = new QuickPDFWrapper();
		private QuickPDF.PDFLibrary qp;

		/// <summary>
		/// Result of GetPDFInfo. The boolean permission fields come from comparing the library's
		/// SecurityInfo codes with fixed values.
		/// </summary>
		public struct PDFInfo
		{
			public Boolean InvalidPassword;
			public int PageCount;
			public int PDFVersion;
			public String PDFVersionString;
			public Boolean isValid;
			public Boolean SecurityMethod;
			public Boolean UserPassword;
			public Boolean OwnerPassword;
			public Boolean Printing;
			public Boolean ChangingTheDocument;
			public Boolean ContentCopyingOrExtraction;
			public Boolean AuthoringCommentsAndFormFields;
			public Boolean FormFieldFillInOrSigning;
			public Boolean ContentAccessibilityEnabled;
			public Boolean DocumentAssembly;
			public int EncryptionLevel;
		}
		
		/// <summary>
		/// Set by GetPreviewImage and GetImage. GetPreviewImage resets it to 0 first, so a failed
		/// preview reads back as zero pages.
		/// </summary>
		private int LastPageCount;

		// An explicit static constructor makes the library (and its licence message) load on the
		// first use of Instance, not whenever a method that names it is compiled.
		static QuickPDFWrapper()
		{
		}

		/// <summary>
		/// A load or unlock failure is only reported in a message box. The instance is still
		/// created, and later calls fall back through their own catch blocks.
		/// </summary>
		private QuickPDFWrapper()
		{
			LastPageCount = 0;
			try
			{
				qp = new PDFLibrary("QuickPDF.dll");
				qp.UnlockKey("YOUR-QUICKPDF-LICENSE-KEY");
				if(qp.Unlocked() == 0)
				{
					System.Windows.Forms.MessageBox.Show("License unlock failed."); 
				}
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Unexpected error.");
			}
		}

		public System.Drawing.Image GetPreviewImage(String filename)
		{
			try
			{
				System.Drawing.Image drawImg = null;
				PasswordCache pwdcache = PasswordCache.Instance;
				LastPageCount = 0;
				// A preview never prompts; with no cached password, the empty string is tried.
				int docHandle = qp.DAOpenFileReadOnly(filename, pwdcache.Get(filename));
				// On library error 404, the same code GetPDFInfo reports as InvalidPassword, a
				// fixed protected-document image is returned instead of null.
				if(docHandle == 0 && qp.LastErrorCode() == 404)
				{
					return Properties.Resources.protectedpdf;
				}
				if(docHandle == 0)
				{
					return null;
				}
				LastPageCount = qp.DAGetPageCount(docHandle);
				// Page 1 is rendered with 30 as the resolution argument, the slot where GetImage
				// passes its dpi.
				qp.SetRenderCropType(1);
				qp.SetJPEGQuality(75);
				int pageHandle = qp.DAFindPage(docHandle, 1);
				if(pageHandle != 0)
				{
					try
					{
						// The render returns encoded image bytes that Image.FromStream decodes.
						// The MemoryStream is left open, because GDI+ images need their stream for
						// their whole lifetime.
						drawImg = System.Drawing.Image.FromStream(new System.IO.MemoryStream(qp.DARenderPageToString(docHandle, pageHandle, 0, 30)));
					}
					catch
					{
						drawImg = null;
					}
				}
				qp.DACloseFile(docHandle);
				return drawImg;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// pagenumber is 1-based, as GetPageRotation's loop shows. A page that cannot be found
		/// returns null, while open failures and cancelled prompts return the error image.
		/// </summary>
		public System.Drawing.Image GetImage(String filename, int pagenumber, int dpi)
		{
			try
			{
				System.Drawing.Image drawImg = null;
				PasswordCache pwdcache = PasswordCache.Instance;
				int docHandle = qp.DAOpenFileReadOnly(filename, pwdcache.Get(filename));
				if(docHandle == 0 && qp.LastErrorCode() == 404)
				{
					// The second try uses the most recent password from any file, so files that
					// share one password prompt only once.
					docHandle = qp.DAOpenFileReadOnly(filename, pwdcache.GetLast());
					if(docHandle == 0 && qp.LastErrorCode() == 404)
					{
						frmPassword promptForm = new frmPassword();
						promptForm.textBoxPassword.Text = "";
						promptForm.ShowDialog();
						if(promptForm.DialogResult == System.Windows.Forms.DialogResult.OK)
						{
							// The typed password is cached before the retry, even if it is wrong;
							// a failed retry ends in the error image below.
							pwdcache.Add(filename, promptForm.textBoxPassword.Text);
							docHandle = qp.DAOpenFileReadOnly(filename, pwdcache.Get(filename));
						}
						else
						{
							return Properties.Resources.error;
						}
					}
				}
				if(docHandle == 0)
				{
					return Properties.Resources.error;
				}
				LastPageCount = qp.DAGetPageCount(docHandle);
				qp.SetRenderCropType(1);
				qp.SetJPEGQuality(75);
				int pageHandle = qp.DAFindPage(docHandle, pagenumber);
				if(pageHandle != 0)
				{
					try
					{
						drawImg = System.Drawing.Image.FromStream(new System.IO.MemoryStream(qp.DARenderPageToString(docHandle, pageHandle, 0, dpi)));
					}
					catch
					{
						drawImg = Properties.Resources.error;
					}
				}
				qp.DACloseFile(docHandle);
				return drawImg;
			}
			catch
			{
				return Properties.Resources.error;
			}
		}

		public int GetLastPageCount()
		{
			return LastPageCount;
		}

		/// <summary>
		/// Exposes the shared library object for direct use, or returns null with a message when
		/// construction left it unset.
		/// </summary>
		public QuickPDF.PDFLibrary GetReference()
		{
			try
			{
				if(qp == null)
				{
					System.Windows.Forms.MessageBox.Show("Library not initialised."); 
					return null;
				}
				return qp;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Unexpected error.");
				return null;
			}
		}

		/// <summary>
		/// Uses LoadFromFile, which selects the loaded document inside the library, instead of
		/// direct-access handles; RemoveDocument afterwards drops it again. Any failure returns
		/// isValid false with zero pages.
		/// </summary>
		public PDFInfo GetPDFInfo(String filename, String password)
		{
			PDFInfo output;
			output = default(PDFInfo);
			output.InvalidPassword = false;
			output.PageCount = 0;
			output.isValid = true;
			output.PDFVersion = 0;
			output.PDFVersionString = "";

			try
			{
				if(qp.LoadFromFile(filename, password) == 1)
				{
					output.PDFVersionString = qp.GetInformation(0);
					output.PageCount = qp.PageCount();

					if(qp.SecurityInfo(0) == 0)
						output.SecurityMethod = false;
					else
						output.SecurityMethod = true;

					if(qp.SecurityInfo(1) == 3)
						output.UserPassword = true;
					else
						output.UserPassword = false;

					if(qp.SecurityInfo(2) == 3)
						output.OwnerPassword = true;
					else
						output.OwnerPassword = false;

					if(qp.SecurityInfo(3) == 5)
						output.Printing = false;
					else
						output.Printing = true;

					if(qp.SecurityInfo(4) == 6)
						output.ChangingTheDocument = true;
					else
						output.ChangingTheDocument = false;

					if(qp.SecurityInfo(5) == 6)
						output.ContentCopyingOrExtraction = true;
					else
						output.ContentCopyingOrExtraction = false;

					if(qp.SecurityInfo(6) == 6)
						output.AuthoringCommentsAndFormFields = true;
					else
						output.AuthoringCommentsAndFormFields = false;

					if(qp.SecurityInfo(7) == 6)
						output.FormFieldFillInOrSigning = true;
					else
						output.FormFieldFillInOrSigning = false;

					if(qp.SecurityInfo(8) == 6)
						output.ContentAccessibilityEnabled = true;
					else
						output.ContentAccessibilityEnabled = false;
					
					if(qp.SecurityInfo(9) == 6)
						output.DocumentAssembly = true;
					else
						output.DocumentAssembly = false;

					// Raw library code, not mapped to a boolean.
					output.EncryptionLevel = qp.SecurityInfo(10);

					qp.RemoveDocument(qp.SelectedDocument());
				}
				else
				{
					if(qp.LastErrorCode() == 404)
					{
						output.InvalidPassword = true;
					}
					output.isValid = false;
					output.PageCount = 0;
					output.PDFVersion = 0;
					output.PDFVersionString = "";
				}
			}
			catch
			{
				output.isValid = false;
				output.PageCount = 0;
				output.PDFVersion = 0;
				output.PDFVersionString = "";
			}
			return output;
		}

		/// <summary>
		/// Returns an array indexed by page number, so element 0 is filler and the length is the
		/// page count plus one. Returns null when the file cannot be opened.
		/// </summary>
		public int[] GetPageRotation(String filename, String password)
		{
			try
			{
				int docHandle = qp.DAOpenFileReadOnly(filename, password);
				if(docHandle == 0)
				{
					return null;
				}
				int pageHandle = 0;
				int nPages = qp.DAGetPageCount(docHandle);
				int i;
				int rotate;
				int[] rotations = new int[nPages + 1];
				rotations[0] = 0;
				for(i = 1; i <= nPages; i++)
				{
					pageHandle = qp.DAFindPage(docHandle, i);
					if(pageHandle != 0)
					{
						rotate = qp.DAPageRotation(docHandle, pageHandle);
						// Normalises the rotation to 0..270: -90 becomes 270 and 450 becomes 90.
						// Anything that is still not a multiple of 90, such as 45, is stored as 0.
						while(rotate > 270)
						{
							rotate -= 360;
						}
						while(rotate < 0)
						{
							rotate += 360;
						}
						if(rotate != 0 && rotate != 90 && rotate != 180 && rotate != 270)
						{
							rotations[i] = 0;
						}
						else
						{
							rotations[i] = rotate;
						}
					}
					else
					{
						rotations[i] = 0;
					}
				}
				qp.DACloseFile(docHandle);
				return rotations;
			}
			catch
			{
				return null;
			}
		}
	}
}
