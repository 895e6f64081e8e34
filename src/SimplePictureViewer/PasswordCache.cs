/*
 * Keeps PDF passwords for the running process, one per file path, plus the most recently added
 * password, all held only in encrypted form. A single shared instance is built once. Each filename
 * is reduced to a lowercase MD5 hex string before it is used as a key. Each password is
 * AES-encrypted under a SHA-256 key made from that hash and a GUID chosen at construction, so
 * stored values cannot be read back by a later run. Failures are swallowed: lookups yield "" or
 * false instead of throwing.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace SimplePictureViewer
{
	internal class PasswordCache
	{
		public static readonly PasswordCache Instance = new PasswordCache();
		private Dictionary<String, String> cache;
		/// <summary>
		/// Per-instance secret mixed into every encryption key; a new one is made at each process
		/// start.
		/// </summary>
		private String key;
		/// <summary>
		/// Last password passed to Add, encrypted with an empty filename hash so GetLast can
		/// decrypt it without knowing the file.
		/// </summary>
		private String lastpassword;

		private PasswordCache()
		{
			try
			{
				key = System.Guid.NewGuid().ToString();
				lastpassword = "";
				cache = new Dictionary<string, string>();
			}
			catch { }
		}

		public void Add(String filename, String password)
		{
			try
			{
				// Lowercasing inside hash makes "A.PDF" and "a.pdf" the same entry.
				filename = hash(filename);
				lastpassword = obscure(password, "", key);
				password = obscure(password, filename, key);
				// Removing first and then adding replaces an existing entry instead of letting
				// Dictionary.Add throw on a duplicate key.
				if (cache.ContainsKey(filename))
				{
					cache.Remove(filename);
				}
				cache.Add(filename, password);
			}
			catch { }
		}

		public Boolean Contains(String filename)
		{
			try
			{
				return cache.ContainsKey(hash(filename));
			}
			catch { return false; }
		}

		public String Get(String filename)
		{
			try
			{
				filename = hash(filename);
				if (cache.ContainsKey(filename))
				{
					return deobscure(cache[filename], filename, key);
				}
			}
			catch { }
			return "";
		}

		public String GetLast()
		{
			return deobscure(lastpassword, "", key);
		}

		public void Remove(String filename)
		{
			try
			{
				filename = hash(filename);
				if (cache.ContainsKey(filename))
				{
					cache.Remove(filename);
				}
			}
			catch { }
		}

		private String hash(String value)
		{
			try
			{
				MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
				// Example: the 16-byte MD5 digest becomes a 32-character lowercase hex key.
				byte[] data = Encoding.UTF8.GetBytes(value.ToLowerInvariant());
				data = md5Provider.ComputeHash(data);
				StringBuilder strBuilder = new StringBuilder();
				foreach (byte b in data)
				{
					strBuilder.Append(b.ToString("x2").ToLower());
				}
				return strBuilder.ToString();
			}
			catch { return value; }
		}

		private String obscure(String value, String hashvalue, String keyvalue)
		{
			try
			{
				SHA256CryptoServiceProvider shaProvider = new SHA256CryptoServiceProvider();
				// SHA-256 yields 32 bytes, which gives AES a 256-bit key. ECB mode needs no IV, so
				// the base64 ciphertext alone is enough for deobscure.
				byte[] keydata = shaProvider.ComputeHash(Encoding.UTF8.GetBytes(hashvalue + keyvalue));
				byte[] valuedata = Encoding.UTF8.GetBytes(value);
				AesCryptoServiceProvider aesCryptoProvider = new AesCryptoServiceProvider();
				aesCryptoProvider.Mode = CipherMode.ECB;
				aesCryptoProvider.Key = keydata;
				ICryptoTransform cryptoTransform = aesCryptoProvider.CreateEncryptor();
				return Convert.ToBase64String(cryptoTransform.TransformFinalBlock(valuedata, 0, valuedata.Length));
			}
			catch { return value; }
		}

		private String deobscure(String value, String hashvalue, String keyvalue)
		{
			// Empty means nothing was stored, as with lastpassword before the first Add, so
			// GetLast yields "" then.
			if (value == "")
			{
				return "";
			}

			try
			{
				SHA256CryptoServiceProvider shaProvider = new SHA256CryptoServiceProvider();
				byte[] keydata = shaProvider.ComputeHash(Encoding.UTF8.GetBytes(hashvalue + keyvalue));
				byte[] valuedata = Convert.FromBase64String(value);
				AesCryptoServiceProvider aesCryptoProvider = new AesCryptoServiceProvider();
				aesCryptoProvider.Mode = CipherMode.ECB;
				aesCryptoProvider.Key = keydata;
				ICryptoTransform cryptoTransform = aesCryptoProvider.CreateDecryptor();
				byte[] newvaluedata = cryptoTransform.TransformFinalBlock(valuedata, 0, valuedata.Length);
				return Encoding.UTF8.GetString(newvaluedata);
			}
			catch { return value; }
		}
	}
}
