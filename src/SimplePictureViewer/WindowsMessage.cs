using System;
using System.Runtime.InteropServices;

namespace SimplePictureViewer
{
	/// <summary>
	/// The window message a second running copy posts to the first to hand over its file. The
	/// path itself travels through the clipboard.
	/// </summary>
	static class WindowsMessage
	{
		// WM_APP (0x8000) range, private to this program. A constant, because frmView.WndProc
		// reads it for every message.
		public const int WM_SPV_SHOWFILE = 0x8000 + 0x0101;

		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
	}//end class WindowsMessage
}//end namespace
