using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads asset bundles by name from ResourceManager.Path, once each: a bundle asked for again
/// reuses the download already made or under way.
/// </summary>
public class DownloadManager
{
	static DownloadManager _instance;
	Dictionary<string, WWW> _downloads = new Dictionary<string, WWW>();

	public static DownloadManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DownloadManager();
			}
			return _instance;
		}
	}

	// How many downloads were started, and how many of them have finished.
	public int StartedCount
	{
		get { return _downloads.Count; }
	}

	public int DoneCount
	{
		get
		{
			int done = 0;
			foreach (WWW www in _downloads.Values)
			{
				if (www.isDone)
				{
					done++;
				}
			}
			return done;
		}
	}

	// Starts the download if needed and waits, a frame at a time, until it has finished.
	public IEnumerator WaitDownload(string bundleName)
	{
		WWW www = _Start(bundleName);
		while (!www.isDone)
		{
			yield return null;
		}
	}

	public WWW GetWWW(string bundleName)
	{
		WWW www;
		_downloads.TryGetValue(bundleName, out www);
		return www;
	}

	WWW _Start(string bundleName)
	{
		WWW www;
		if (!_downloads.TryGetValue(bundleName, out www))
		{
			www = new WWW(ResourceManager.Path + bundleName);
			_downloads.Add(bundleName, www);
		}
		return www;
	}
}
