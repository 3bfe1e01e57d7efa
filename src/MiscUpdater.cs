using System.Collections;
using UnityEngine;

/// <summary>
/// Fetches the small texts the login screens need: the server list (JSON, DynUrlParser
/// "serverlist") and the service notice ("notice"). An address that is not configured leaves its
/// text empty.
/// </summary>
public class MiscUpdater
{
	static MiscUpdater _instance;

	public static MiscUpdater instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MiscUpdater();
			}
			return _instance;
		}
	}

	public bool isDone { get; private set; }
	public float updateProgress { get; private set; }
	public string updateDescription { get; private set; }
	public string serverListInfo { get; private set; }
	public string noticeInfo { get; private set; }

	public MiscUpdater()
	{
		serverListInfo = string.Empty;
		noticeInfo = string.Empty;
		updateDescription = string.Empty;
	}

	public void HandleMiscProcess()
	{
		isDone = false;
		updateProgress = 0.0f;
		Main.instance.StartCoroutine(_Fetch());
	}

	IEnumerator _Fetch()
	{
		string[] keys = { "serverlist", "notice" };
		string[] results = { string.Empty, string.Empty };
		for (int i = 0; i < keys.Length; i++)
		{
			string url = DynUrlParser.instance.Get(keys[i]);
			if (string.IsNullOrEmpty(url))
			{
				continue;
			}
			WWW www = new WWW(url);
			while (!www.isDone)
			{
				updateProgress = (i + www.progress) / keys.Length;
				yield return null;
			}
			if (string.IsNullOrEmpty(www.error))
			{
				results[i] = www.text;
			}
			else
			{
				updateDescription = www.error;
			}
		}
		serverListInfo = results[0];
		noticeInfo = results[1];
		updateProgress = 1.0f;
		isDone = true;
	}
}
