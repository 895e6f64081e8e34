using System;

namespace SimplePictureViewer
{
    /// <summary>
    /// This holds one photo metadata tag: a numeric id, a type, a name, a description and its value
    /// text.
    /// </summary>
    class EXIFTag
    {
        // class level

        // private variables
        private int exif_id;
        private int exif_type;
        private string exif_name;
        private string exif_description;
        private string exif_value;

        // initialization default constructor
        public EXIFTag()
        {
            // The strings start empty rather than null.
            exif_id = 0;
            exif_type = 0;
            exif_name = "";
            exif_description = "";
            exif_value = "";
        }//end initialization

        // initialization constructor
        public EXIFTag(int id, string name, string description)
        {
            exif_id = id;
            // The type is 0 when the caller does not supply one.
            exif_type = 0;
            exif_name = name;
            exif_description = description;
            exif_value = "";
        }//end initialization '

        // initialization constructor with args
        public EXIFTag(int id, int type, string name, string description, string value)
        {
            exif_id = id;
            exif_type = type;
            exif_name = name;
            exif_description = description;
            // Embedded NUL characters are removed, so "ABC\0\0" becomes "ABC". A null value throws
            // here.
            exif_value = value.Replace("\0", string.Empty);
        }//end initialization

        // public accessor and mutator methods
        public int id
        {
            get
            {
                return exif_id;
            }
            set
            {
                exif_id = value;
            }
        }//end public id method

        public int type
        {
            get
            {
                return exif_type;
            }
            set
            {
                exif_type = value;
            }
        }//end public type method

        public string name
        {
            get
            {
                return exif_name;
            }
            set
            {
                exif_name = value;
            }
        }//end public name method

        public string description
        {
            get
            {
                return exif_description;
            }
            set
            {
                exif_description = value;
            }
        }//end public description method

        public string value
        {
            get
            {
                return exif_value;
            }
            set
            {
                // Inside this setter, value is the incoming argument, not the property. NULs are
                // stripped here as in the constructor, so the stored value never contains one.
                exif_value = value.Replace("\0", string.Empty);
            }
        }//end public value method


    }//end class EXIFTag
}//end namespace
