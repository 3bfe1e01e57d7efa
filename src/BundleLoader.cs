/*
 * Waits for DownloadManager to finish the named bundle, then instantiates itemName from it as a
 * child of this object.
 */
using UnityEngine;
using System.Collections;

public class BundleLoader : MonoBehaviour {
	
	public string bundleName = null;
	public string itemName = null;
	
	IEnumerator Start () {
		// Start is a coroutine, so nothing below runs until the download wait ends.
		yield return StartCoroutine(DownloadManager.Instance.WaitDownload(bundleName));
		WWW www = DownloadManager.Instance.GetWWW(bundleName);
		AssetBundle bundle = www.assetBundle;

		GameObject instance = Instantiate(bundle.Load(itemName)) as GameObject;
		instance.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
