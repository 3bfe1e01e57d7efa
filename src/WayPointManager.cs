/// <summary>
/// The way-point guidance of a level: the arrow that points the player to the next group of
/// enemies (WayPointSearch). End stops the guidance when a group has been reached; Destroy drops it
/// with the scene.
/// </summary>
public class WayPointManager
{
	static WayPointManager _instance;
	bool _guiding = false;

	public static WayPointManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new WayPointManager();
			}
			return _instance;
		}
	}

	// Called every frame of the scene: the guidance is on while the next enemy group is known.
	public void Update()
	{
		_guiding = ManualAutoPlayModuleManager.LastEnemyGroupPos != UnityEngine.Vector3.zero;
	}

	public void End()
	{
		if (_guiding)
		{
			_guiding = false;
		}
		WayPointSearch.HideArrow();
	}

	public void Destroy()
	{
		End();
		_instance = null;
	}
}
