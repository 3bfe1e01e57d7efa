using UnityEngine;

/// <summary>
/// Preloads the main city. Loading a space works out what it needs (the characters, then
/// their skills, buffs and effects) and hands the tables to a MainCityPreLoadingExecutor on the preload object,
/// which loads them over several frames and calls PreLoadIsFinished at the end.
/// </summary>
public class MainCityPreLoadingModule : PreLoadingModuleBase
{
	static MainCityPreLoadingModule _instance;

	public static MainCityPreLoadingModule Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MainCityPreLoadingModule();
			}
			return _instance;
		}
	}

	// Called once while the game starts: the module listens for low-memory events from then on.
	public void Init()
	{
		RegisterListenMemoryEvent();
	}

	public override void StartPreLoad(int _spaceID)
	{
		base.StartPreLoad(_spaceID);
		StartExecutor<MainCityPreLoadingExecutor>();
	}

	// Loading is over: the game moves on to the space.
	public static void PreLoadIsFinished()
	{
		cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.MAINCITYSTATE);
	}
}
