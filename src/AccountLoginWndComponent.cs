using UnityEngine;

/// <summary>
/// The login panel for an account with a name and password. A quick (guest) login leaves the
/// password empty and logs in with getDefaultPassword, the same on every run of this device.
/// </summary>
public class AccountLoginWndComponent : BaseSubPanelComp
{
	public static string getDefaultPassword()
	{
		string id = SystemInfo.deviceUniqueIdentifier;
		if (string.IsNullOrEmpty(id))
		{
			id = SystemInfo.deviceName;
		}
		return _Md5Hex(id).Substring(0, 16);
	}

	static string _Md5Hex(string text)
	{
		using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
		{
			byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty));
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				sb.Append(hash[i].ToString("x2"));
			}
			return sb.ToString();
		}
	}
}
