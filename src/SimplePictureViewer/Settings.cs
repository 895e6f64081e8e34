/*
 * Keeps the viewer's preferences in one lazily created instance, with defaults set in the field
 * initializers. Load reads each value from a key under the current user's registry hive, falling
 * back to the field's current value when a value is missing, and Save writes them all back.
 * Bookmarks live in two parallel 100-slot arrays; Save stores empty slots as "-" and Load turns
 * them back into empty strings. Both methods catch any exception and show a message box instead of
 * throwing.
 */
using System;

namespace SimplePictureViewer {
    class Settings {
        // Singleton instance
        private static Settings instance;

        // Variables
        private String RegistryPath = "HKEY_CURRENT_USER\\Software\\SimplePictureViewer";
        /// <summary>
        /// These defaults stay in effect until Load finds a stored value of the same name.
        /// </summary>
        public int FormWidth = 400;
        public int FormHeight = 550;
        public int FormLocationX = 100;
        public int FormLocationY = 100;
        public int SplitterDistance = 300;
        public string LastDirectory = "c:\\";
        public string FirstRun = "1";
        public string InterpolationMode = "4";
        public string ConfirmDelete = "1";
        public string MoveToRecycleBin = "1";
        public int SlideshowDelay = 5000;
        public string SlideshowFullscreen = "1";
        public string SlideshowRepeat = "0";
        public bool SupportPDF = true;
        public int RenderPDFDPI = 150;
        /// <summary>
        /// Slot i of BookmarkNames pairs with slot i of BookmarkPaths, and an empty name marks a
        /// free slot.
        /// </summary>
        public string[] BookmarkNames = new string[100];
        public string[] BookmarkPaths = new string[100];

        // Singleton constructor
        private Settings() {
            // Every slot starts as "" rather than null, so Save's empty check matches unused
            // slots.
            for(int i = 0; i < 100; i++) {
                this.BookmarkNames[i] = "";
                this.BookmarkPaths[i] = "";
            }
        }

        // Singleton instance accessor.
        public static Settings Instance {
            get {
                // Only the defaults are set here; callers must call Load to pick up stored values.
                if(instance == null) {
                    instance = new Settings();
                }
                return instance;
            }
        }

        public void Load() {
            try {
                // Registry.SetValue creates the key if it is missing, so on a first run the reads
                // below find the key and return their defaults instead of null.
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "LastRun", System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString(), Microsoft.Win32.RegistryValueKind.String);
                // GetValue returns the third argument when the name is absent, and the int cast
                // relies on Save having stored this as a DWord.
                this.FormWidth = (int)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "FormWidth", this.FormWidth);
                this.FormHeight = (int)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "FormHeight", this.FormHeight);
                this.FormLocationX = (int)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "FormLocationX", this.FormLocationX);
                this.FormLocationY = (int)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "FormLocationY", this.FormLocationY);
                this.SplitterDistance = (int)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "SplitterDistance", this.SplitterDistance);
                this.LastDirectory = (string)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "LastDirectory", this.LastDirectory);
                this.FirstRun = (string)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "FirstRun", this.FirstRun);
                this.InterpolationMode = (string)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "InterpolationMode", this.InterpolationMode);
                this.ConfirmDelete = (string)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "ConfirmDelete", this.ConfirmDelete);
                this.MoveToRecycleBin = (string)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "MoveToRecycleBin", this.MoveToRecycleBin);
                this.SlideshowDelay = (int)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "SlideshowDelay", this.SlideshowDelay);
                this.SlideshowFullscreen = (string)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "SlideshowFullscreen", this.SlideshowFullscreen);
                this.SlideshowRepeat = (string)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "SlideshowRepeat", this.SlideshowRepeat);
                // Save stores the bool as a DWord, so this reads back 1 or 0 and Convert.ToBoolean
                // maps 0 to false and any other number to true; when the value is absent the
                // field's own bool comes back.
                this.SupportPDF = Convert.ToBoolean(Microsoft.Win32.Registry.GetValue(this.RegistryPath, "SupportPDF", this.SupportPDF));
                this.RenderPDFDPI = (int)Microsoft.Win32.Registry.GetValue(this.RegistryPath, "RenderPDFDPI", this.RenderPDFDPI);

                // When the value is missing, the field array itself is returned, so the reset loop
                // below also empties it and the copy yields 100 empty slots.
                String[] registryBookmarkNames = (string[])Microsoft.Win32.Registry.GetValue(this.RegistryPath, "BookmarkNames", this.BookmarkNames);
                String[] registryBookmarkPaths = (string[])Microsoft.Win32.Registry.GetValue(this.RegistryPath, "BookmarkPaths", this.BookmarkPaths);
                // Clearing every slot first means slots beyond the stored array's length end up
                // empty.
                for (int i = 0; i < 100; i++) {
                    BookmarkNames[i] = "";
                    BookmarkPaths[i] = "";
                }
                // The names array's length drives the copy, so the stored paths list must be at
                // least as long, and more than 100 entries raise IndexOutOfRangeException, which
                // the catch below handles.
                for (int i = 0; i < registryBookmarkNames.Length; i++) {
                    BookmarkNames[i] = registryBookmarkNames[i];
                    BookmarkPaths[i] = registryBookmarkPaths[i];
                }
                // "-" is Save's placeholder: a name of "-" clears both that name and its path.
                for (int i = 0; i < 100; i++) {
                    if (BookmarkNames[i] == "-") {
                        BookmarkNames[i] = "";
                        BookmarkPaths[i] = "";
                    }
                }
            } catch(Exception ex) {
                // Fields read before the failing step keep their new values, and later fields keep
                // whatever they held before.
                System.Windows.Forms.MessageBox.Show("Sorry, something went wrong:\n\n" + ex.Message, "SimplePictureViewer - Load Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        public void Save() {
            try {
                // Integer values are written as DWords to match the int casts in Load.
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "FormWidth", this.FormWidth, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "FormHeight", this.FormHeight, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "FormLocationX", this.FormLocationX, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "FormLocationY", this.FormLocationY, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "SplitterDistance", this.SplitterDistance, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "LastDirectory", this.LastDirectory, Microsoft.Win32.RegistryValueKind.String);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "FirstRun", this.FirstRun, Microsoft.Win32.RegistryValueKind.String);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "InterpolationMode", this.InterpolationMode, Microsoft.Win32.RegistryValueKind.String);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "ConfirmDelete", this.ConfirmDelete, Microsoft.Win32.RegistryValueKind.String);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "MoveToRecycleBin", this.MoveToRecycleBin, Microsoft.Win32.RegistryValueKind.String);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "SlideshowDelay", this.SlideshowDelay, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "SlideshowFullscreen", this.SlideshowFullscreen, Microsoft.Win32.RegistryValueKind.String);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "SlideshowRepeat", this.SlideshowRepeat, Microsoft.Win32.RegistryValueKind.String);
                // With the DWord kind, true is stored as 1 and false as 0.
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "SupportPDF", this.SupportPDF, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "RenderPDFDPI", this.RenderPDFDPI, Microsoft.Win32.RegistryValueKind.DWord);
                
                // Copying into new arrays keeps the "-" substitution out of the in-memory bookmark
                // fields.
                String[] registryBookmarkNames = new String[100];
                String[] registryBookmarkPaths = new String[100];
                for(int i = 0; i < 100; i++) {
                    registryBookmarkNames[i] = this.BookmarkNames[i];
                    registryBookmarkPaths[i] = this.BookmarkPaths[i];
                }
                for(int i = 0; i < 100; i++) {
                    // Only the name is tested, so a slot with an empty name is written as "-" for
                    // both name and path, even if its path is not empty.
                    if(registryBookmarkNames[i] == "") {
                        registryBookmarkNames[i] = "-";
                        registryBookmarkPaths[i] = "-";
                    }
                }
                // Both lists are stored as multi-string values holding exactly 100 entries, which
                // Load reads back with its string[] casts.
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "BookmarkNames", registryBookmarkNames, Microsoft.Win32.RegistryValueKind.MultiString);
                Microsoft.Win32.Registry.SetValue(this.RegistryPath, "BookmarkPaths", registryBookmarkPaths, Microsoft.Win32.RegistryValueKind.MultiString);
            } catch(Exception ex) {
                // Values written before the failing call stay in the registry.
                System.Windows.Forms.MessageBox.Show("Sorry, something went wrong:\n\n" + ex.Message, "SimplePictureViewer - Save Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
