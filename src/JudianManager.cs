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

	// Each kind of stronghold by its type; the row's ID is the type.
	public Dictionary<StrongholdType, JudianStruct> dictJudianStruct
	{
		get
		{
			if (_dictJudianStruct == null)
			{
				_dictJudianStruct = new Dictionary<StrongholdType, JudianStruct>();
				foreach (JudianStruct row in ViSealedDB<JudianStruct>.Datas)
				{
					_dictJudianStruct[(StrongholdType)row.ID] = row;
				}
			}
			return _dictJudianStruct;
		}
	}

	/// <summary>
	/// The kind of the stronghold with this ID (a stronghold row ID, or a stronghold instance ID,
	/// which is the row ID times 1000 plus an index); STRONG_TYPE_NULL when no kind has it.
	/// </summary>
	public static StrongholdType ConvertIDToJudianType(int id)
	{
		int rowID = id >= 1000 ? id / 1000 : id;
		foreach (KeyValuePair<StrongholdType, JudianStruct> pair in Instance.dictJudianStruct)
		{
			JudianStruct row = pair.Value;
			if (row.High.ID == rowID || row.Middle.ID == rowID || row.Primary.ID == rowID || row.Low.ID == rowID)
			{
				return pair.Key;
			}
		}
		return StrongholdType.STRONG_TYPE_NULL;
	}

	public JudianStruct GetJudianStruct(StrongholdType type)
	{
		JudianStruct row;
		dictJudianStruct.TryGetValue(type, out row);
		return row;
	}

	// The kind whose top level is the lowest: the first stronghold to go for. Null with no kinds.
	public JudianStruct GetLowestLevelJudian()
	{
		JudianStruct lowest = null;
		foreach (JudianStruct row in dictJudianStruct.Values)
		{
			if (lowest == null || row.ID < lowest.ID)
			{
				lowest = row;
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
