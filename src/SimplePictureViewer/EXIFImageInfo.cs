using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace SimplePictureViewer
{
	/// <summary>
	/// Reads every property item of an image into taglist (id -> EXIFTag), named from a table of
	/// the common TIFF, EXIF and GPS tags, with the value turned into text by its type.
	/// </summary>
	class EXIFImageInfo
	{
		public IDictionary taglist;

		// id, name, description
		private static readonly object[,] tagtable = {
			{0x0000, "GPSVersionID", "GPS version"},
			{0x0001, "GPSLatitudeRef", "GPS latitude reference"},
			{0x0002, "GPSLatitude", "GPS latitude"},
			{0x0003, "GPSLongitudeRef", "GPS longitude reference"},
			{0x0004, "GPSLongitude", "GPS longitude"},
			{0x0005, "GPSAltitudeRef", "GPS altitude reference"},
			{0x0006, "GPSAltitude", "GPS altitude"},
			{0x0007, "GPSTimeStamp", "GPS time"},
			{0x0012, "GPSMapDatum", "GPS map datum"},
			{0x001D, "GPSDateStamp", "GPS date"},
			{0x00FE, "NewSubfileType", "Subfile type"},
			{0x0100, "ImageWidth", "Image width"},
			{0x0101, "ImageLength", "Image height"},
			{0x0102, "BitsPerSample", "Bits per sample"},
			{0x0103, "Compression", "Compression"},
			{0x0106, "PhotometricInterpretation", "Photometric interpretation"},
			{0x010E, "ImageDescription", "Image description"},
			{0x010F, "Make", "Camera make"},
			{0x0110, "Model", "Camera model"},
			{0x0111, "StripOffsets", "Strip offsets"},
			{0x0112, "Orientation", "Orientation"},
			{0x0115, "SamplesPerPixel", "Samples per pixel"},
			{0x0116, "RowsPerStrip", "Rows per strip"},
			{0x0117, "StripByteCounts", "Strip byte counts"},
			{0x011A, "XResolution", "Horizontal resolution"},
			{0x011B, "YResolution", "Vertical resolution"},
			{0x011C, "PlanarConfiguration", "Planar configuration"},
			{0x0128, "ResolutionUnit", "Resolution unit"},
			{0x0131, "Software", "Software"},
			{0x0132, "DateTime", "Date and time"},
			{0x013B, "Artist", "Artist"},
			{0x0213, "YCbCrPositioning", "YCbCr positioning"},
			{0x8298, "Copyright", "Copyright"},
			{0x829A, "ExposureTime", "Exposure time"},
			{0x829D, "FNumber", "F-number"},
			{0x8822, "ExposureProgram", "Exposure program"},
			{0x8827, "ISOSpeedRatings", "ISO speed"},
			{0x9000, "ExifVersion", "EXIF version"},
			{0x9003, "DateTimeOriginal", "Date and time taken"},
			{0x9004, "DateTimeDigitized", "Date and time digitized"},
			{0x9201, "ShutterSpeedValue", "Shutter speed"},
			{0x9202, "ApertureValue", "Aperture"},
			{0x9204, "ExposureBiasValue", "Exposure bias"},
			{0x9205, "MaxApertureValue", "Maximum aperture"},
			{0x9207, "MeteringMode", "Metering mode"},
			{0x9208, "LightSource", "Light source"},
			{0x9209, "Flash", "Flash"},
			{0x920A, "FocalLength", "Focal length"},
			{0x9286, "UserComment", "User comment"},
			{0x9C9B, "XPTitle", "Comment"},
			{0xA000, "FlashpixVersion", "Flashpix version"},
			{0xA001, "ColorSpace", "Color space"},
			{0xA002, "PixelXDimension", "Pixel width"},
			{0xA003, "PixelYDimension", "Pixel height"},
			{0xA402, "ExposureMode", "Exposure mode"},
			{0xA403, "WhiteBalance", "White balance"},
			{0xA405, "FocalLengthIn35mmFilm", "Focal length in 35 mm film"},
			{0xA406, "SceneCaptureType", "Scene capture type"}
		};

		public EXIFImageInfo(Image image)
		{
			// SortedList keeps entries in ascending id order, not the order the items have in the
			// file.
			taglist = new SortedList();
			foreach(PropertyItem prop in image.PropertyItems)
			{
				string name = "Tag 0x" + prop.Id.ToString("X4");
				string description = name;
				// A linear search per item. Ids not in the table keep the generated name as both
				// name and description, e.g. id 0x927C gives "Tag 0x927C".
				for(int i = 0; i < tagtable.GetLength(0); i++)
				{
					if((int)tagtable[i, 0] == prop.Id)
					{
						name = (string)tagtable[i, 1];
						description = (string)tagtable[i, 2];
						break;
					}
				}
				// Indexer assignment lets a repeated id replace the earlier entry, where Add would
				// throw.
				taglist[prop.Id] = new EXIFTag(prop.Id, prop.Type, name, description, GetValue(prop));
			}
		}//end constructor

		/// <summary>
		/// The value as text by the item's type; several values are joined by ", ".
		/// </summary>
		private static string GetValue(PropertyItem prop)
		{
			// The value may be null for an empty item. The empty array lets every branch below run
			// without a null check.
			byte[] v = prop.Value ?? new byte[0];
			StringBuilder text = new StringBuilder();
			// UserComment starts with an 8-byte character code ("ASCII\0\0\0", "UNICODE\0", ...).
			if(prop.Id == 0x9286)
			{
				if(v.Length < 8) return "";
				// Any code other than UNICODE, ASCII included, is read as UTF-8, which decodes
				// ASCII bytes unchanged.
				Encoding enc = Encoding.ASCII.GetString(v, 0, 7) == "UNICODE" ? Encoding.Unicode : Encoding.UTF8;
				return enc.GetString(v, 8, v.Length - 8).Trim();
			}
			// 0x9c9b, which this program keeps its comment in, is UTF-16 text stored as bytes.
			if(prop.Id == 0x9C9B)
			{
				return Encoding.Unicode.GetString(v);
			}
			// GPS latitude and longitude are degrees, minutes and seconds.
			if((prop.Id == 0x0002 || prop.Id == 0x0004) && v.Length >= 24)
			{
				return new ExifGPSRational(v).ToString();
			}
			switch(prop.Type)
			{
				case 2: // ASCII
					return Encoding.ASCII.GetString(v).Trim('\0', ' ');
				case 3: // SHORT
					// Each loop stops before an incomplete trailing unit. For example, 5 bytes of
					// SHORT give two values and the last byte is dropped.
					for(int i = 0; i + 1 < v.Length; i += 2) Append(text, BitConverter.ToUInt16(v, i).ToString());
					break;
				case 4: // LONG
					for(int i = 0; i + 3 < v.Length; i += 4) Append(text, BitConverter.ToUInt32(v, i).ToString());
					break;
				case 9: // SLONG
					for(int i = 0; i + 3 < v.Length; i += 4) Append(text, BitConverter.ToInt32(v, i).ToString());
					break;
				case 5: // RATIONAL
				case 10: // SRATIONAL
					for(int i = 0; i + 7 < v.Length; i += 8)
					{
						// The rational types are each given their own 8-byte array.
						byte[] r = new byte[8];
						Array.Copy(v, i, r, 0, 8);
						Append(text, prop.Type == 5 ? new ExifUnsignedRational(r).ToDouble().ToString() : new ExifSignedRational(r).ToDouble().ToString());
					}
					break;
				case 7: // UNDEFINED: text such as a version when printable, else its size
					foreach(byte b in v)
					{
						// An empty value passes this check and comes back as an empty string.
						if(b < 32 || b > 126) return v.Length.ToString() + " bytes";
					}
					return Encoding.ASCII.GetString(v);
				default: // BYTE and others
					foreach(byte b in v) Append(text, b.ToString());
					break;
			}
			return text.ToString();
		}//end GetValue

		private static void Append(StringBuilder text, string value)
		{
			// The separator goes only between values, e.g. "1, 2, 3".
			if(text.Length > 0) text.Append(", ");
			text.Append(value);
		}//end Append
	}//end class EXIFImageInfo
}//end namespace
