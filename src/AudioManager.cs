/// <summary>
/// The older sound entry point, kept for the callers that still use it; it passes everything on
/// to SoundManager.
/// </summary>
public class AudioManager
{
	static AudioManager _instance;

	public static AudioManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AudioManager();
			}
			return _instance;
		}
	}

	// The background music volume.
	public float BackSoundVolume
	{
		get { return SoundManager.BGVolume; }
		set { SoundManager.BGVolume = value; }
	}

	public void PlayUISound(string soundName)
	{
		SoundManager.Instance.PlayUISound(soundName);
	}
}
