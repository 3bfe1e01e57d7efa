using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's driver object. Activate (once the start-up data stream has loaded) creates the game
/// application and starts it; from then on every frame runs the application's network and game
/// logic updates. It also measures the frame rate and holds the device's ad identifier and bundle
/// ID for the login requests. Coroutines of plain classes run on it.
/// </summary>
public class Main : MonoBehaviour
{
	static Main _instance;

	public static Main instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("Main");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<Main>();
			}
			return _instance;
		}
	}

	// The device's advertising identifier; empty where the platform gives none.
	public string IDFA = string.Empty;
	public string iOSBundleID = string.Empty;

	// Frames a second, measured over the last half second.
	public float FPS { get; private set; }

	bool _activated = false;
	float _fpsTime = 0.0f;
	int _fpsFrames = 0;

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		iOSBundleID = Application.identifier;
		FPS = 30.0f;
	}

	public void Activate()
	{
		if (_activated)
		{
			return;
		}
		_activated = true;
		if (GameApplication.Instance == null)
		{
			GameApplication.Instance = new GameApplication();
		}
		GameApplication.Instance.Start();
	}

	void Update()
	{
		_fpsFrames++;
		_fpsTime += Time.unscaledDeltaTime;
		if (_fpsTime >= 0.5f)
		{
			FPS = _fpsFrames / _fpsTime;
			_fpsFrames = 0;
			_fpsTime = 0.0f;
		}
		if (_activated)
		{
			GameApplication.Instance.Update0();
			GameApplication.Instance.Update1();
		}
	}

	// Sharing to WeChat (0: a chat, 1: the moments page) needs the WeChat app, which this build
	// does not link; the request is logged and dropped.
	public void ShareToWX(int scene)
	{
		Debug.Log("Main.ShareToWX(" + scene + "): WeChat sharing is not available");
	}

	// Loads the characters of the next tower floor while the current one runs.
	public void StartTowerPreLoad(List<CharacterPreLoadingUnit> characters)
	{
		StartCoroutine(_TowerPreLoad(characters));
	}

	IEnumerator _TowerPreLoad(List<CharacterPreLoadingUnit> characters)
	{
		for (int i = 0; i < characters.Count; i++)
		{
			CharacterPreLoadingUnit unit = characters[i];
			cCharacterManager.Instance.PreLoadCharacter(unit.mCharacterTemplateID, (uint)unit.mPreLoadCount);
			yield return null;
		}
	}
}
