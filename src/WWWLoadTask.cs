using System.Collections;
using UnityEngine;

/// <summary>
/// Downloads one address at a time and hands the finished WWW to CompleteCallback. ErrorMsg holds
/// the error of the last download, or null when it succeeded.
/// </summary>
public class WWWLoadTask : MonoBehaviour
{
	public delegate void DeleComplete(object result);

	public DeleComplete CompleteCallback;

	public string ErrorMsg { get; private set; }

	public void StartLoad(string url)
	{
		ErrorMsg = null;
		StartCoroutine(_Load(url));
	}

	IEnumerator _Load(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		ErrorMsg = string.IsNullOrEmpty(www.error) ? null : www.error;
		if (CompleteCallback != null)
		{
			CompleteCallback(www);
		}
	}
}
