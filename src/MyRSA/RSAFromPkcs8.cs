using System;
using System.Security.Cryptography;
using System.Text;

namespace MyRSA
{
	/// <summary>
	/// Signs order data with an RSA private key given as Base64 PKCS#8 (SHA-1 with RSA, PKCS#1
	/// padding), the signature as Base64. A key that cannot be read gives an empty signature.
	/// </summary>
	public static class RSAFromPkcs8
	{
		public static string Sign(string content, string privateKey, string charset)
		{
			try
			{
				using (RSA rsa = RSA.Create())
				{
					int read;
					rsa.ImportPkcs8PrivateKey(Convert.FromBase64String(privateKey), out read);
					byte[] data = Encoding.GetEncoding(charset).GetBytes(content);
					byte[] signature = rsa.SignData(data, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
					return Convert.ToBase64String(signature);
				}
			}
			catch (FormatException)
			{
				return string.Empty;
			}
			catch (CryptographicException)
			{
				return string.Empty;
			}
		}
	}
}
