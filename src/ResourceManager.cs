/// <summary>
/// Where the asset bundles are read from (Path, set for each platform at start) and how far the
/// bundle downloads have got (Progress.Perc, 0 to 1; 1 when nothing is waiting).
/// </summary>
public static class ResourceManager
{
	public class LoadProgress
	{
		public float Perc = 1.0f;
	}

	public static string Path = string.Empty;

	static LoadProgress _progress = new LoadProgress();

	public static LoadProgress Progress
	{
		get { return _progress; }
	}

	public static void Start()
	{
		_progress.Perc = 1.0f;
	}

	// Called every frame with the frame's time.
	public static void Update(float dt)
	{
		int started = DownloadManager.Instance.StartedCount;
		_progress.Perc = started == 0 ? 1.0f : (float)DownloadManager.Instance.DoneCount / started;
	}
}
