// Stand-in for the Google Play expansion-file (OBB) downloader plug-in: the expansion folder is a
// folder of the run, and nothing is downloaded.
using UnityEngine;

public static class GooglePlayDownloader
{
	public static string ObbFileName { get { return "main." + Application.version + "." + Application.identifier + ".obb"; } }
	public static string GetExpansionFilePath() { return Application.persistentDataPath + "/obb"; }
}
