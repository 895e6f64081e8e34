/*
 * Converts raw EXIF rational bytes into numbers and text. Each rational is a 4-byte numerator
 * followed by a 4-byte denominator, read by BitConverter in the machine's byte order. The GPS type
 * holds three signed rationals, for degrees, minutes and seconds.
 */
using System;

namespace SimplePictureViewer
{
	public class ExifSignedRational
	{
		/// <summary>
		/// bytes needs at least 8 entries; only the first 8 are read.
		/// </summary>
		public ExifSignedRational(byte[] bytes)
		{
			// 符号付き分数型
			// 4Byteの分子（int型）・4Byteの分母（int型）
			byte[] numeratorBytes = new byte[4];
			byte[] denominatorBytes = new byte[4];

			Array.Copy(bytes, 0, numeratorBytes, 0, 4);
			Array.Copy(bytes, 4, denominatorBytes, 0, 4);
			numerator = BitConverter.ToInt32(numeratorBytes, 0);
			denominator = BitConverter.ToInt32(denominatorBytes, 0);
		}

		public double ToDouble()
		{
			// Rounded to two decimals, so 1/3 gives 0.33. The division is done in double, so a
			// zero denominator gives infinity or NaN instead of throwing.
			return Math.Round(Convert.ToDouble(numerator) / Convert.ToDouble(denominator), 2);
		}

		public override string ToString()
		{
			return numerator.ToString() + "/" + denominator.ToString();
		}
		private int numerator;
		private int denominator;
	}

	public class ExifUnsignedRational
	{
		/// <summary>
		/// Same layout as the signed type, but read as uint, so each part ranges from 0 to
		/// 4,294,967,295.
		/// </summary>
		public ExifUnsignedRational(byte[] bytes)
		{
			// 符号無し分数型
			// 4Byteの分子（uint型）・4Byteの分母（uint型）
			byte[] numeratorBytes = new byte[4];
			byte[] denominatorBytes = new byte[4];

			Array.Copy(bytes, 0, numeratorBytes, 0, 4);
			Array.Copy(bytes, 4, denominatorBytes, 0, 4);
			numerator = BitConverter.ToUInt32(numeratorBytes, 0);
			denominator = BitConverter.ToUInt32(denominatorBytes, 0);
		}

		public double ToDouble()
		{
			return Math.Round(Convert.ToDouble(numerator) / Convert.ToDouble(denominator), 2);
		}

		public override string ToString()
		{
			return numerator.ToString() + "/" + denominator.ToString();
		}
		private uint numerator;
		private uint denominator;
	}

	public class ExifGPSRational
	{
		/// <summary>
		/// Needs at least 24 bytes: three 8-byte rationals at offsets 0, 8 and 16.
		/// </summary>
		public ExifGPSRational(byte[] bytes)
		{
			// 度・分・秒をそれぞれ8バイトの符号付き分数型で保持
			byte[] degreeBytes = new byte[8];
			byte[] minuteBytes = new byte[8];
			byte[] secondBytes = new byte[8];

			Array.Copy(bytes, 0, degreeBytes, 0, 8);
			Array.Copy(bytes, 8, minuteBytes, 0, 8);
			Array.Copy(bytes, 16, secondBytes, 0, 8);

			degrees = new ExifSignedRational(degreeBytes);
			minutes = new ExifSignedRational(minuteBytes);
			seconds = new ExifSignedRational(secondBytes);
		}

		public override string ToString()
		{
			return degrees.ToDouble() + "° " + minutes.ToDouble() + "' " + seconds.ToDouble() + "\"";
		}

		/// <summary>
		/// Joins the three rounded parts with the given separator and no unit signs.
		/// </summary>
		public string ToString(String s)
		{
			return degrees.ToDouble() + s + minutes.ToDouble() + s + seconds.ToDouble();
		}

		public double ToDouble()
		{
			// Gives decimal degrees; for example 35/1, 30/1 and 36/1 give 35 + 0.5 + 0.01 = 35.51.
			// Each part is rounded to two places first, and the sum to five.
			return Math.Round(degrees.ToDouble() + (minutes.ToDouble() / 60) + (seconds.ToDouble() / 3600), 5);
		}
		private ExifSignedRational degrees;
		private ExifSignedRational minutes;
		private ExifSignedRational seconds;
	}



}
