/// <summary>
/// Helpers over the stronghold (Judian) records: a stronghold instance ID is its table row ID
/// (StrongholdStruct) times 1000 plus an index, so the row, the kind and the level follow from it.
/// </summary>
public static class PlayerJudianInfo_Extend
{
	public static uint GetJudianMajorID(StrongholdProperty property)
	{
		return property.ID / 1000;
	}

	public static uint GetJudianMajorID(OfflineStrongHoldProperty property)
	{
		return property == null ? 0u : property.ID / 1000;
	}

	public static StrongholdStruct GetStrongholdStruct(StrongholdProperty property)
	{
		if (property.ID == 0)
		{
			return null;
		}
		return ViSealedDB<StrongholdStruct>.GetData((int)GetJudianMajorID(property));
	}

	public static StrongholdType GetJudianType(StrongholdStruct row)
	{
		return row == null ? StrongholdType.STRONG_TYPE_NULL : (StrongholdType)row.StrongholdRewardType.Value;
	}

	public static JudianStruct GetJudianStruct(StrongholdStruct row)
	{
		return JudianManager.Instance.GetJudianStruct(GetJudianType(row));
	}

	// Invalid when the property names no stronghold.
	public static EJudianLevel GetJudianLevel(StrongholdProperty property)
	{
		StrongholdStruct row = GetStrongholdStruct(property);
		return row == null ? EJudianLevel.Invalid : (EJudianLevel)row.StrongholdLevel;
	}

	// Strongholds held by no player are defended by robots.
	public static bool IsRobotJudian(StrongholdProperty property)
	{
		return LocalPlayerControler.IsRobot(property.OccupyPlayerID);
	}

	// Whether the servant is among the defenders the player set for this stronghold.
	public static bool DefenceListContainsServant(StrongholdProperty property, ulong servantTemplateID)
	{
		if (property.ID == 0)
		{
			return false;
		}
		uint strongholdID = UIJudianInfo.GetStrongHoldIDFromServantID(servantTemplateID);
		return strongholdID != 0 && strongholdID == property.ID;
	}

	// The local player started the fight of this log entry.
	public static bool IsMeAttacking(StrongholdLogProperty log)
	{
		return log != null && log.PlayerID == Player.LocalPlayerID;
	}

	// The attacker won the fight of this log entry (the stronghold changed hands).
	public static bool IsLogAttack(StrongholdLogProperty log)
	{
		return log != null && log.FightWin != 0;
	}

	// The name of a stronghold row, as the logs and the info panels show it.
	public static string GetTotalName(this StrongholdStruct row)
	{
		return row == null ? string.Empty : row.Name;
	}

	// The level of a stronghold row; Invalid without a row.
	public static EJudianLevel GetJudianLevel(this StrongholdStruct row)
	{
		return row == null ? EJudianLevel.Invalid : (EJudianLevel)row.StrongholdLevel;
	}

	// The row's daily rest window, when no stronghold can be attacked. Like the world boss window
	// (UIWorldBossWnd), both ends are hundredths of a second into the server day, compared in
	// seconds and both inclusive; a window whose end is before its begin runs past midnight.
	public static bool IsInProtectTime(this StrongholdStruct row)
	{
		if (row == null)
		{
			return false;
		}
		int serverTime = (int)(ViTimerInstance.ServerTime % 8640000 / 100);
		int begin = row.RestBeginTime / 100;
		int end = row.RestEndTime / 100;
		if (begin <= end)
		{
			return serverTime >= begin && serverTime <= end;
		}
		return serverTime >= begin || serverTime <= end;
	}

	// The rest window's ends as times of day (HH:MM:SS).
	public static void GetProtectTimeString(this StrongholdStruct row, out string beginTime, out string endTime)
	{
		beginTime = row == null ? string.Empty : CommonTimerText.GetText(row.RestBeginTime / 100);
		endTime = row == null ? string.Empty : CommonTimerText.GetText(row.RestEndTime / 100);
	}
}
