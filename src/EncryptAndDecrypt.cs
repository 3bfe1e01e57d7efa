using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Keeps saved account details unreadable in the preferences file: DES with an 8-character key
/// (used as key and IV), the result as Base64.
/// </summary>
public static class EncryptAndDecrypt
{
	public static string EncryptDES(string text, string key)
	{
		if (text == null)
		{
			text = string.Empty;
		}
		using (DES des = DES.Create())
		{
			byte[] keyBytes = _Key(key);
			using (ICryptoTransform encryptor = des.CreateEncryptor(keyBytes, keyBytes))
			{
				byte[] input = Encoding.UTF8.GetBytes(text);
				byte[] output = encryptor.TransformFinalBlock(input, 0, input.Length);
				return Convert.ToBase64String(output);
			}
		}
	}

	// A text that does not decrypt with the key (not Base64, or saved with another key) comes back
	// as it is.
	public static string DecryptDES(string text, string key)
	{
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}
		try
		{
			using (DES des = DES.Create())
			{
				byte[] keyBytes = _Key(key);
				using (ICryptoTransform decryptor = des.CreateDecryptor(keyBytes, keyBytes))
				{
					byte[] input = Convert.FromBase64String(text);
					byte[] output = decryptor.TransformFinalBlock(input, 0, input.Length);
					return Encoding.UTF8.GetString(output);
				}
			}
		}
		catch (FormatException)
		{
			return text;
		}
		catch (CryptographicException)
		{
			return text;
		}
	}

	// DES takes exactly 8 bytes: a longer key is cut, a shorter one padded with zeros.
	static byte[] _Key(string key)
	{
		byte[] bytes = new byte[8];
		byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
		Array.Copy(given, bytes, Math.Min(given.Length, bytes.Length));
		return bytes;
	}
}
