/*
 * Runs the viewer as a single instance using a named mutex. The first process shows the main form
 * and holds the mutex until the form closes. A later process copies its first command-line
 * argument to the clipboard, broadcasts a private window message and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace SimplePictureViewer
{
	static class Program
	{
		private static Mutex mutex = new Mutex(true, "SimplePictureViewerMUTEX");

		[STAThread]
		static void Main()
		{
			if(mutex.WaitOne(TimeSpan.Zero, true))
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new frmPreview());
				mutex.ReleaseMutex();
			}
			else
			{
				string[] arguments = Environment.GetCommandLineArgs();
				try
				{
					string strFilename = arguments[1];
					if(strFilename.Length > 0)
					{
						Clipboard.SetText(strFilename, TextDataFormat.UnicodeText);
						WindowsMessage.PostMessage((IntPtr)0xFFFF, WindowsMessage.WM_SPV_SHOWFILE, IntPtr.Zero, IntPtr.Zero);
					}
				}
				catch
				{ 
				}
			}
		}
	}
}
