using System;
using System.Collections.Generic;

/// <summary>
/// The strongholds (Judian) of the JiangHu lobby: the table of stronghold kinds, the strongholds
/// the player holds (as reported by their offline rewards) and the stronghold news from the server.
/// OnJudianTipUpdated is raised whenever either report arrives.
/// </summary>
public class JudianManager
{
	static JudianManager _instance;

	public static JudianManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new JudianManager();
			}
			return _instance;
		}
	}

	Dictionary<StrongholdType, JudianStruct> _dictJudianStruct;
	List<StrongholdSimpleMessage> _simpleMessages = new List<StrongholdSimpleMessage>();

	public List<OfflineStrongHoldProperty> listOfflineReward = new List<OfflineStrongHoldProperty>();

	public event Action OnJudianTipUpdated;

	// Each kind of stronghold, by its type: the stronghold rows of that type at their four levels.
	public Dictionary<StrongholdType, JudianStruct> dictJudianStruct
	{
		get
		{
			if (_dictJudianStruct == null)
			{
				_dictJudianStruct = new Dictionary<StrongholdType, JudianStruct>();
				foreach (StrongholdStruct row in ViSealedDB<StrongholdStruct>.Datas)
				{
					StrongholdType type = (StrongholdType)row.StrongholdRewardType.Value;
					JudianStruct judian;
					if (!_dictJudianStruct.TryGetValue(type, out judian))
					{
						judian = new JudianStruct();
						_dictJudianStruct.Add(type, judian);
					}
					switch ((EJudianLevel)row.StrongholdLevel)
					{
						case EJudianLevel.High: judian.High = row; break;
						case EJudianLevel.Middle: judian.Middle = row; break;
						case EJudianLevel.Primary: judian.Primary = row; break;
						case EJudianLevel.Low: judian.Low = row; break;
					}
				}
			}
			return _dictJudianStruct;
		}
	}

	/// <summary>
	/// The kind of the stronghold with this ID (a stronghold row ID, or a stronghold instance ID,
	/// which is the row ID times 1000 plus an index); STRONG_TYPE_NULL when no row has it.
	/// </summary>
	public static StrongholdType ConvertIDToJudianType(int id)
	{
		int rowID = id >= 1000 ? id / 1000 : id;
		StrongholdStruct row = ViSealedDB<StrongholdStruct>.GetData(rowID);
		return row == null ? StrongholdType.STRONG_TYPE_NULL : (StrongholdType)row.StrongholdRewardType.Value;
	}

	public JudianStruct GetJudianStruct(StrongholdType type)
	{
		JudianStruct row;
		dictJudianStruct.TryGetValue(type, out row);
		return row;
	}

	// The kind open at the lowest player level (by its top stronghold): the first to go for. Null
	// with no kinds.
	public JudianStruct GetLowestLevelJudian()
	{
		JudianStruct lowest = null;
		foreach (JudianStruct judian in dictJudianStruct.Values)
		{
			if (judian.High != null && (lowest == null || judian.High.LevelLimit < lowest.High.LevelLimit))
			{
				lowest = judian;
			}
		}
		return lowest;
	}

	public void RequestSimpleMessage()
	{
		if (Player.LocalPlayer != null)
		{
			PlayerCellInvoker.PlayerRequestStrongholdSimpleMessage(Player.LocalPlayer);
		}
	}

	public void RequestJudianOfflineReward()
	{
		if (Player.LocalPlayer != null)
		{
			PlayerCellInvoker.PlayerRequestStrongholdReward(Player.LocalPlayer);
		}
	}

	// The strongholds the player holds, each with the rewards gathered while offline.
	public void OnJudianOfflineReward(List<OfflineStrongHoldProperty> rewardList)
	{
		listOfflineReward = rewardList ?? new List<OfflineStrongHoldProperty>();
		_RaiseTipUpdated();
	}

	public void UpdateSimpleMessage(List<StrongholdSimpleMessage> messageList)
	{
		_simpleMessages = messageList ?? new List<StrongholdSimpleMessage>();
		_RaiseTipUpdated();
	}

	public bool OwnsAnyJudian()
	{
		return listOfflineReward.Count > 0;
	}

	// Whether the player holds a stronghold of at least this kind (by type number).
	public bool OwnsAdvanceJudian(int minType)
	{
		for (int i = 0; i < listOfflineReward.Count; i++)
		{
			if ((int)ConvertIDToJudianType((int)listOfflineReward[i].ID) >= minType)
			{
				return true;
			}
		}
		return false;
	}

	// The server's stronghold news lists the strongholds open to attack.
	public bool HasJudianToAttack()
	{
		return _simpleMessages.Count > 0;
	}

	void _RaiseTipUpdated()
	{
		if (OnJudianTipUpdated != null)
		{
			OnJudianTipUpdated();
		}
	}
}
