/*
 * Runs the viewer's settings dialog: it copies values from the shared Settings object into the
 * controls when the form is shown, and on OK it writes them back, saves them and registers file
 * associations. For each checked extension, the OK handler clears the old keys in
 * HKEY_CLASSES_ROOT and the per-user override, then writes new keys whose open command launches
 * this executable. After that it calls SHChangeNotify so the shell picks up the change. Unchecked
 * boxes change nothing in the registry. Cancel closes the form without writing settings or
 * registry keys.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace SimplePictureViewer
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Shell constants passed to SHChangeNotify: an association-changed event, with flags
        /// saying the item arguments are ID lists, which are unused here since both are 0.
        /// </summary>
        enum Flags : int
        {
            SHCNE_ASSOCCHANGED = 0x08000000,
            SHCNF_IDLIST = 0x0000,
        }

        /// <summary>
        /// Win32 shell notification; the two item parameters are declared as int and only ever
        /// passed 0.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern void SHChangeNotify(int wEventId, int uFlags, int dwItem1, int dwItem2);
        
        /// <summary>
        /// Reference taken from Settings.Instance; buttonOK_Click writes straight into this object
        /// before calling Save.
        /// </summary>
        private Settings settings;

        public frmSettings()
        {
            InitializeComponent();
            // Fetched after InitializeComponent so frmSettings_Shown can read it as soon as the
            // form appears.
            settings = Settings.Instance;
        }

        /// <summary>
        /// Removes an entire key tree under HKEY_CLASSES_ROOT. Every exception is swallowed, such
        /// as a missing key or no write access, so a permission problem shows up only at the later
        /// CreateSubKey calls.
        /// </summary>
        private void DeleteKeysRoot(string t)
        {
            try
            {
                Registry.ClassesRoot.DeleteSubKeyTree(t);
            }
            catch { }
        }

        /// <summary>
        /// Removes one value from a key under HKEY_CURRENT_USER. CreateSubKey opens the key or
        /// creates it if absent, so an empty key can be left behind. A missing value makes
        /// DeleteValue throw, and that is swallowed.
        /// </summary>
        private void DeleteKeysUser(string KeyName, string ValueName)
        {
            try
            {
                // The using block disposes the opened key even when DeleteValue throws.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName)) key.DeleteValue(ValueName);
            }
            catch { }
        }

        /// <summary>
        /// Reloads the controls from settings each time the form is shown, so edits discarded by
        /// Cancel do not survive to the next showing. ConfirmDelete and MoveToRecycleBin must be
        /// non-null because Equals is called on them.
        /// </summary>
        private void frmSettings_Shown(object sender, EventArgs e)
        {
            // Only the exact string "1" checks the box; "0" or any other text leaves it unchecked.
            if (settings.ConfirmDelete.Equals("1"))
            {
                checkBoxConfirm.Checked = true;
            }
            else
            {
                checkBoxConfirm.Checked = false;
            }
            if (settings.MoveToRecycleBin.Equals("1"))
            {
                checkBoxRecylceBin.Checked = true;
            }
            else
            {
                checkBoxRecylceBin.Checked = false;
            }
            checkBoxSupportPDF.Checked = settings.SupportPDF;
            // Shows the stored DPI as plain integer text, which buttonOK_Click parses back.
            textBoxRenderPDFDPI.Text = settings.RenderPDFDPI.ToString();
        }

        /// <summary>
        /// Settings are written and saved before any registry work, so a failure while creating
        /// associations does not lose the saved settings.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Check boxes map to the string flags "1" and "0", the same form frmSettings_Shown
            // reads.
            if (checkBoxConfirm.Checked)
            {
                settings.ConfirmDelete = "1";
            }
            else
            {
                settings.ConfirmDelete = "0";
            }
            if (checkBoxRecylceBin.Checked)
            {
                settings.MoveToRecycleBin = "1";
            }
            else
            {
                settings.MoveToRecycleBin = "0";
            }
            settings.SupportPDF = checkBoxSupportPDF.Checked;
            int i;
            // DPI falls back to 150 when the text is not an integer or lies outside 60 to 600
            // inclusive: "300" is kept, "600" is kept, "50" gives 150, "abc" gives 150.
            if (Int32.TryParse(textBoxRenderPDFDPI.Text, out i))
            {
                if ((i >= 60) & (i <= 600))
                {
                    settings.RenderPDFDPI = i;
                }
                else
                {
                    settings.RenderPDFDPI = 150;
                }
            }
            else
            {
                settings.RenderPDFDPI = 150;
            }
            // Persisting happens here, before associations, so settings are stored even when no
            // box is checked or registry writes fail.
            settings.Save();
            // file associations
            string appPath = Application.ExecutablePath;
            // The icon file is expected beside the executable; the path is built by plain string
            // concatenation.
            string icoPath = Application.StartupPath+ @"\icon_image.ico";
            
            // One try covers all extensions. The first exception stops the remaining blocks, while
            // keys already written by earlier blocks stay in place.
            try
            {
                // Each extension block follows the same order. It deletes the extension key and
                // its ProgID tree, then the per-user "Application" override under
                // Explorer\FileExts. It then recreates the extension key pointing to the ProgID
                // and writes the ProgID with its description, icon and open command.
                if (checkBoxBMP.Checked)
                {
                    DeleteKeysRoot(".bmp");
                    DeleteKeysRoot("bmpfile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.bmp", "Application");
                    RegistryKey rkCurrentBMP = Registry.ClassesRoot.CreateSubKey(".bmp");
                    rkCurrentBMP.SetValue("", "bmpfile");
                    // ContentType and PerceivedType are written as the default value of subkeys,
                    // not as named values on the extension key.
                    rkCurrentBMP.CreateSubKey("ContentType").SetValue("", "image/bmp");
                    rkCurrentBMP.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkBMP = Registry.ClassesRoot.CreateSubKey("bmpfile");
                    rkBMP.SetValue("", "BMP Image");
                    rkBMP.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    // The open command quotes both parts, e.g. "appPath" "%1", so paths containing
                    // spaces reach the program as a single argument.
                    rkBMP.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                if (checkBoxGIF.Checked)
                {
                    DeleteKeysRoot(".gif");
                    DeleteKeysRoot("giffile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.gif", "Application");
                    RegistryKey rkCurrentGIF = Registry.ClassesRoot.CreateSubKey(".gif");
                    rkCurrentGIF.SetValue("", "giffile");
                    rkCurrentGIF.CreateSubKey("ContentType").SetValue("", "image/gif");
                    rkCurrentGIF.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkGIF = Registry.ClassesRoot.CreateSubKey("giffile");
                    rkGIF.SetValue("", "GIF Image");
                    rkGIF.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkGIF.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                // .jpg, .jpeg and .jpe share the jpegfile ProgID. Each checked block deletes and
                // rewrites jpegfile, and since every block writes the same contents, the final
                // state does not depend on how many are checked.
                if (checkBoxJPG.Checked)
                {
                    DeleteKeysRoot(".jpg");
                    DeleteKeysRoot("jpegfile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.jpg", "Application");
                    RegistryKey rkCurrentJPG = Registry.ClassesRoot.CreateSubKey(".jpg");
                    rkCurrentJPG.SetValue("", "jpegfile");
                    rkCurrentJPG.CreateSubKey("ContentType").SetValue("", "image/jpeg");
                    rkCurrentJPG.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkJPG = Registry.ClassesRoot.CreateSubKey("jpegfile");
                    rkJPG.SetValue("", "JPEG Image");
                    rkJPG.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkJPG.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                if (checkBoxJPEG.Checked)
                {
                    DeleteKeysRoot(".jpeg");
                    DeleteKeysRoot("jpegfile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.jpeg", "Application");
                    RegistryKey rkCurrentJPEG = Registry.ClassesRoot.CreateSubKey(".jpeg");
                    rkCurrentJPEG.SetValue("", "jpegfile");
                    rkCurrentJPEG.CreateSubKey("ContentType").SetValue("", "image/jpeg");
                    rkCurrentJPEG.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkJPEG = Registry.ClassesRoot.CreateSubKey("jpegfile");
                    rkJPEG.SetValue("", "JPEG Image");
                    rkJPEG.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkJPEG.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                if (checkBoxJPE.Checked)
                {
                    DeleteKeysRoot(".jpe");
                    DeleteKeysRoot("jpegfile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.jpe", "Application");
                    RegistryKey rkCurrentJPE = Registry.ClassesRoot.CreateSubKey(".jpe");
                    rkCurrentJPE.SetValue("", "jpegfile");
                    rkCurrentJPE.CreateSubKey("ContentType").SetValue("", "image/jpeg");
                    rkCurrentJPE.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkJPE = Registry.ClassesRoot.CreateSubKey("jpegfile");
                    rkJPE.SetValue("", "JPEG Image");
                    rkJPE.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkJPE.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                if (checkBoxPNG.Checked)
                {
                    DeleteKeysRoot(".png");
                    DeleteKeysRoot("pngfile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.png", "Application");
                    RegistryKey rkCurrentPNG = Registry.ClassesRoot.CreateSubKey(".png");
                    rkCurrentPNG.SetValue("", "pngfile");
                    rkCurrentPNG.CreateSubKey("ContentType").SetValue("", "image/png");
                    rkCurrentPNG.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkPNG = Registry.ClassesRoot.CreateSubKey("pngfile");
                    rkPNG.SetValue("", "PNG Image");
                    rkPNG.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkPNG.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                // .tif and .tiff share TIFImage.Document, which is rebuilt by each checked block
                // the same way the jpegfile ProgID is.
                if (checkBoxTIF.Checked)
                {
                    DeleteKeysRoot(".tif");
                    DeleteKeysRoot("TIFImage.Document");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.tif", "Application");
                    RegistryKey rkCurrentTIF = Registry.ClassesRoot.CreateSubKey(".tif");
                    rkCurrentTIF.SetValue("", "TIFImage.Document");
                    rkCurrentTIF.CreateSubKey("ContentType").SetValue("", "image/tiff");
                    rkCurrentTIF.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkTIF = Registry.ClassesRoot.CreateSubKey("TIFImage.Document");
                    rkTIF.SetValue("", "TIFF Image");
                    rkTIF.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkTIF.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                if (checkBoxTIFF.Checked)
                {
                    DeleteKeysRoot(".tiff");
                    DeleteKeysRoot("TIFImage.Document");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.tiff", "Application");
                    RegistryKey rkCurrentTIFF = Registry.ClassesRoot.CreateSubKey(".tiff");
                    rkCurrentTIFF.SetValue("", "TIFImage.Document");
                    rkCurrentTIFF.CreateSubKey("ContentType").SetValue("", "image/tiff");
                    rkCurrentTIFF.CreateSubKey("PerceivedType").SetValue("", "image");
                    RegistryKey rkTIFF = Registry.ClassesRoot.CreateSubKey("TIFImage.Document");
                    rkTIFF.SetValue("", "TIFF Image");
                    rkTIFF.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkTIFF.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }

                // The comic-archive types use archive MIME types and the "compressed" perceived
                // type instead of "image".
                if (checkBoxCBR.Checked)
                {
                    DeleteKeysRoot(".cbr");
                    DeleteKeysRoot("cbrfile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.cbr", "Application");
                    RegistryKey rkCurrentCBR = Registry.ClassesRoot.CreateSubKey(".cbr");
                    rkCurrentCBR.SetValue("", "cbrfile");
                    rkCurrentCBR.CreateSubKey("ContentType").SetValue("", "application/rar");
                    rkCurrentCBR.CreateSubKey("PerceivedType").SetValue("", "compressed");
                    RegistryKey rkCBR = Registry.ClassesRoot.CreateSubKey("cbrfile");
                    rkCBR.SetValue("", "CBR File");
                    rkCBR.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkCBR.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }
                if (checkBoxCBZ.Checked)
                {
                    DeleteKeysRoot(".cbz");
                    DeleteKeysRoot("cbzfile");
                    DeleteKeysUser(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts" + @"\.cbz", "Application");
                    RegistryKey rkCurrentCBZ = Registry.ClassesRoot.CreateSubKey(".cbz");
                    rkCurrentCBZ.SetValue("", "cbzfile");
                    rkCurrentCBZ.CreateSubKey("ContentType").SetValue("", "application/zip");
                    rkCurrentCBZ.CreateSubKey("PerceivedType").SetValue("", "compressed");
                    RegistryKey rkCBZ = Registry.ClassesRoot.CreateSubKey("cbzfile");
                    rkCBZ.SetValue("", "CBZ File");
                    rkCBZ.CreateSubKey("DefaultIcon").SetValue("", icoPath);
                    rkCBZ.CreateSubKey(@"Shell\Open\Command").SetValue("", "\"" + appPath + "\" \"%1\"");
                }

            }
            catch (Exception ex)
            {
                // The message includes the exception text; processing then continues to the shell
                // notification and Close.
                MessageBox.Show("Error while trying to create file associations.\n\n" + ex.Message, "SimplePictureViewer",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // Tells the shell that associations changed so Explorer refreshes icons and
                // handlers. It runs even when nothing was checked or the registry step failed, and
                // any exception from the native call is swallowed.
                SHChangeNotify((int)Flags.SHCNE_ASSOCCHANGED, (int)Flags.SHCNF_IDLIST, 0, 0);
            }
            catch
            { }
            // buttonOK's DialogResult is OK, so a caller using ShowDialog receives OK.
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes with DialogResult Cancel from the button; neither settings nor the registry
            // are touched.
            Close();
        }
    }
}
