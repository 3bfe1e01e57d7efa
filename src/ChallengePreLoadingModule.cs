using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Preloads a challenge (level) space. Loading a space works out what it needs (the characters, then
/// their skills, buffs and effects) and hands the tables to a ChallengePreLoadingExecutor on the preload object,
/// which loads them over several frames and calls PreLoadIsFinished at the end.
/// </summary>
public class ChallengePreLoadingModule : PreLoadingModuleBase
{
	static ChallengePreLoadingModule _instance;

	public static ChallengePreLoadingModule Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ChallengePreLoadingModule();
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
		StartExecutor<ChallengePreLoadingExecutor>();
	}

	/// <summary>
	/// The characters a tower floor brings in: the enemy characters and players of the current
	/// enemy group, and with withFriends the friends too.
	/// </summary>
	public static List<CharacterPreLoadingUnit> CalcTowerPreLoadCharacterList(bool withFriends)
	{
		List<CharacterPreLoadingUnit> list = new List<CharacterPreLoadingUnit>();
		int bornID = (int)LevelMainLogicModule.CurrentEnemyID;
		CalcTowerSceneEnemyCharacterPreloadTable(bornID, list);
		CalcTowerSceneEnemyPlayerPreloadTable(bornID, list);
		if (withFriends)
		{
			CalcFriendCharacterPreloadTable(bornID, list);
		}
		return list;
	}

	// Loading is over: the game moves on to the space.
	public static void PreLoadIsFinished()
	{
		cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);
	}
}
