/// <summary>
/// Preloads for the tower: its floors are loaded as challenge spaces, and the monsters of each floor
/// through ChallengePreLoadingModule.CalcTowerPreLoadCharacterList while the floor runs.
/// </summary>
public class TowerPreLoadingModule : PreLoadingModuleBase
{
	static TowerPreLoadingModule _instance;

	public static TowerPreLoadingModule Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new TowerPreLoadingModule();
			}
			return _instance;
		}
	}

	// Called once while the game starts: the module listens for low-memory events from then on.
	public void Init()
	{
		RegisterListenMemoryEvent();
	}
}
