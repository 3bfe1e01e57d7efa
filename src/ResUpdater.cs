/*
 * Downloads each missing bundle in turn inside a coroutine started on Main.instance and writes it
 * to disk. Callers poll IsDone, TotalDownloadProgress and updateDescription until the coroutine
 * finishes.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads the bundles ResListChecker found missing, from the DynUrlParser "resbase" address plus
/// the file name, into ResListChecker.LocalFolder. TotalDownloadProgress runs from 0 to 1.
/// </summary>
public class ResUpdater
{
	static ResUpdater _instance;

	public static ResUpdater instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ResUpdater();
			}
			return _instance;
		}
	}

	public bool IsDone { get; private set; }
	public float TotalDownloadProgress { get; private set; }
	public string updateDescription { get; private set; }

	public void StartUpdating()
	{
		IsDone = false;
		TotalDownloadProgress = 0.0f;
		updateDescription = string.Empty;
		string baseUrl = DynUrlParser.instance.Get("resbase");
		// With nothing missing or no base address, it finishes at once with progress 1 and IsDone
		// true.
		if (ResListChecker.instance.MissingBundles.Count == 0 || string.IsNullOrEmpty(baseUrl))
		{
			TotalDownloadProgress = 1.0f;
			IsDone = true;
			return;
		}
		Main.instance.StartCoroutine(_Update(baseUrl));
	}

	IEnumerator _Update(string baseUrl)
	{
		int total = ResListChecker.instance.MissingBundles.Count;
		Directory.CreateDirectory(ResListChecker.LocalFolder);
		for (int i = 0; i < total; i++)
		{
			string name = ResListChecker.instance.MissingBundles[i];
			updateDescription = name;
			WWW www = new WWW(baseUrl + name);
			while (!www.isDone)
			{
				// Progress counts finished files plus the current file's fraction. With 4 files
				// and the second one half done, it gives (1 + 0.5) / 4 = 0.375.
				TotalDownloadProgress = (i + www.progress) / total;
				yield return null;
			}
			if (string.IsNullOrEmpty(www.error))
			{
				// The path is LocalFolder and name joined directly, so LocalFolder must end with a
				// separator.
				File.WriteAllBytes(ResListChecker.LocalFolder + name, www.bytes);
			}
			else
			{
				// A failed file is not written and the loop moves on. Its error stays in
				// updateDescription until the next name replaces it.
				updateDescription = www.error;
			}
		}
		TotalDownloadProgress = 1.0f;
		IsDone = true;
	}
}
