/*
 * Stores up to 100 picture bookmarks as name and path pairs in the shared `Settings` instance,
 * where a slot whose path is empty counts as free. New bookmarks go into the first free slot.
 * Editing is done on copies of both arrays inside a modal organizer form, and the results are
 * written back only if that form reports that they should be saved. `FillMenu` then shows each
 * bookmark slot in a drop-down menu.
 */
using System;
using System.Windows.Forms;
using System.Media;
using SevenZip;
using SimplePictureViewer.Properties;

namespace SimplePictureViewer
{
	//  +==========================================================+
	//  |  BOOKMARK CLASS                                          |
	//  +==========================================================+

	class Bookmarks
	{
        // Create Class Level Settings Object to Hold User Settings
        Settings settings;

		//  +----------------------------------------------------------+
		//  |  CONSTRUCTOR                                             |
		//  +----------------------------------------------------------+

		public Bookmarks()
		{
            // Create Settings Object and fill with saved values
            settings = Settings.Instance;
		}//end constructor

		//  +----------------------------------------------------------+
		//  |  BOOKMARK PUBLIC METHODS                                 |
		//  +----------------------------------------------------------+

		public bool AddBookmark(String name, String path)
		{
			// Stays at -1 when no free slot is found, and that value signals a full list.
			int iFreeSlotNumber = -1;

			// find free spot
			for (int i = 0; i < 100; i++)
			{
                // Slots are scanned from 0 upward, so a bookmark always takes the lowest-numbered
                // slot that has an empty path.
                if (settings.BookmarkPaths[i].Equals("", StringComparison.InvariantCultureIgnoreCase))
				{
					iFreeSlotNumber = i;
					break;
				}
			}
			if (iFreeSlotNumber == -1)
			{
				return false;
			}

			settings.BookmarkPaths[iFreeSlotNumber] = path;
			settings.BookmarkNames[iFreeSlotNumber] = name;
            // The settings are saved right away, so the new bookmark is kept even if no other save
            // happens.
            settings.Save();
			return true;
		}//end add bookmark

		public void OrganizeBookmarks()
		{
			frmBookmarksOrganize frmOrganize = new frmBookmarksOrganize();
			for (int i = 0; i < 100; i++)
			{
				frmOrganize.BookmarkNames[i] = settings.BookmarkNames[i];
				frmOrganize.BookmarkPaths[i] = settings.BookmarkPaths[i];

			}
			// Cleared before the dialog is shown so that the settings change only if the form sets
			// this flag to true.
			frmOrganize.bSaveChanges = false;
			frmOrganize.ShowDialog();
			if (frmOrganize.bSaveChanges)
			{
				for (int i = 0; i < 100; i++)
				{
					settings.BookmarkNames[i] = frmOrganize.BookmarkNames[i];
					settings.BookmarkPaths[i] = frmOrganize.BookmarkPaths[i];
				}
				settings.Save();
			}
		}//end organize

		public void FillMenu(ToolStripDropDownButton menu)
		{

			int i;          
			foreach (ToolStripItem menuitem in menu.DropDownItems)
			{
				if (menuitem.Tag.ToString().Equals("bookmark", StringComparison.InvariantCultureIgnoreCase))
				{
					try
					{
						// Reads the slot number from characters 17 and 18 of the item name; if
						// those characters are "07", for example, the item shows slot 7.
						i = Convert.ToInt32(menuitem.Name.Substring(17, 2));
						menuitem.Text = settings.BookmarkNames[i];
						menuitem.ToolTipText = settings.BookmarkPaths[i];
						// A slot with an empty path is hidden, so only filled bookmarks appear in
						// the menu.
						if (settings.BookmarkPaths[i].Equals("", StringComparison.InvariantCultureIgnoreCase))
						{
							menuitem.Visible = false;
						}
						else
						{
							menuitem.Visible = true;
						}
					}
					catch
					{
                        // A name that is too short, is not a number, or gives an index out of
                        // range is ignored, and that item is left as it was.
                        ;
                    }
				}
			}
		}//end fill menu

    }//end class Bookmarks

}//end namespace
