using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The addresses the client talks to over HTTP before login (version file, server list, notices,
/// resource list). They come from the text asset "DynUrlConfig" (key=value lines); when it names a
/// "group" address, FetchGroup downloads that address and its key=value lines replace or add to
/// them. ErrorMsg is null after a successful (or unneeded) fetch.
/// </summary>
public class DynUrlParser
{
	static DynUrlParser _instance;
	Dictionary<string, string> _urls = new Dictionary<string, string>();
	bool _versionFileUpdated = false;

	public static DynUrlParser instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DynUrlParser();
				TextAsset config = Resources.Load<TextAsset>("DynUrlConfig");
				if (config != null)
				{
					_instance._Parse(config.text);
				}
			}
			return _instance;
		}
	}

	public string ErrorMsg { get; private set; }

	public string httpVersionCheckAddress
	{
		get { return Get("version"); }
	}

	// The address by its key; empty when it is not configured.
	public string Get(string key)
	{
		string url;
		return _urls.TryGetValue(key, out url) ? url : string.Empty;
	}

	// Addresses are used as configured.
	public static string AlterURL(string url)
	{
		return url;
	}

	// The cached version file is fetched again once each run.
	public bool IsVersionFileOutdated()
	{
		return !_versionFileUpdated;
	}

	public void HandleVersionFileUpdated()
	{
		_versionFileUpdated = true;
	}

	public void FetchGroup(UIEventListener.VoidDelegate finished)
	{
		ErrorMsg = null;
		string group = Get("group");
		if (string.IsNullOrEmpty(group))
		{
			if (finished != null)
			{
				finished(null);
			}
			return;
		}
		Main.instance.StartCoroutine(_FetchGroup(group, finished));
	}

	IEnumerator _FetchGroup(string url, UIEventListener.VoidDelegate finished)
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			ErrorMsg = www.error;
		}
		else
		{
			_Parse(www.text);
		}
		if (finished != null)
		{
			finished(null);
		}
	}

	void _Parse(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		string[] lines = text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].Trim();
			int eq = line.IndexOf('=');
			if (line.Length == 0 || line[0] == '#' || eq <= 0)
			{
				continue;
			}
			_urls[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
		}
	}
}
