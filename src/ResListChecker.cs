using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Compares the resource list on the server (DynUrlParser "reslist": one bundle file name a line)
/// with the bundles already stored on the device, and lists the bundles to download. With no list
/// address there is nothing to compare: the resources are the ones shipped with the package.
/// </summary>
public class ResListChecker
{
	static ResListChecker _instance;

	public static ResListChecker instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ResListChecker();
			}
			return _instance;
		}
	}

	public bool isDone { get; private set; }
	public float progress { get; private set; }
	public string description { get; private set; }
	// The bundles the server lists and the device does not have.
	public List<string> MissingBundles = new List<string>();

	// Where downloaded bundles are kept.
	public static string LocalFolder
	{
		get { return Application.persistentDataPath + "/bundles/"; }
	}

	public void StartChecking()
	{
		isDone = false;
		progress = 0.0f;
		description = string.Empty;
		MissingBundles.Clear();
		string url = DynUrlParser.instance.Get("reslist");
		if (string.IsNullOrEmpty(url))
		{
			_Finish();
			return;
		}
		Main.instance.StartCoroutine(_Check(url));
	}

	IEnumerator _Check(string url)
	{
		WWW www = new WWW(url);
		while (!www.isDone)
		{
			progress = www.progress;
			yield return null;
		}
		if (!string.IsNullOrEmpty(www.error))
		{
			description = www.error;
		}
		else
		{
			string[] lines = www.text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string name = lines[i].Trim();
				if (name.Length > 0 && !File.Exists(LocalFolder + name))
				{
					MissingBundles.Add(name);
				}
			}
		}
		_Finish();
	}

	void _Finish()
	{
		progress = 1.0f;
		isDone = true;
	}
}
