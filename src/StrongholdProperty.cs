using System;

/// <summary>
/// A stronghold as the server reports it: who holds it, its durability and defence.
/// </summary>
public struct StrongholdProperty
{
    public ArenaDefencePropertyList DefenceList;
    public UInt32 DurableLeft;
    public UInt32 FightTeamPower;
    public UInt32 ID;
    public UInt64 OccupyEndTime;
    public UInt64 OccupyPlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;

    /// <summary>The stronghold's table row (its ID over 1000), or null when it names none.</summary>
    public StrongholdStruct GetStrongholdStruct()
    {
        if (ID == 0)
        {
            return null;
        }
        return ViSealedDB<StrongholdStruct>.GetData((int)(ID / 1000));
    }

    public EJudianLevel GetJudianLevel()
    {
        StrongholdStruct row = GetStrongholdStruct();
        return row == null ? EJudianLevel.Invalid : (EJudianLevel)row.StrongholdLevel;
    }

    public int GetDurableMax()
    {
        StrongholdStruct row = GetStrongholdStruct();
        return row == null ? 0 : row.DurableMax;
    }

    /// <summary>The durability left as a share of the maximum, 0 when there is no maximum.</summary>
    public float GetLeftDurableRatio()
    {
        int max = GetDurableMax();
        return max > 0 ? (float)DurableLeft / max : 0.0f;
    }

    /// <summary>True when its durability is used up, so it can be attacked (the info panel shows
    /// the attack button then).</summary>
    public bool Attackable()
    {
        return DurableLeft == 0;
    }

    /// <summary>What a stronghold of this level yields an hour: the general figures the judian
    /// window got for the level, 0 when it has none.</summary>
    public int GetOutputPerHour()
    {
        UIJudianMainWnd wnd = AllWndInstance.Instance.JudianMainWnd;
        StrongholdGerneralProperty general;
        if (wnd == null || wnd.dictGeneral == null || !wnd.dictGeneral.TryGetValue(GetJudianLevel(), out general))
        {
            return 0;
        }
        return general.GetOutputPerHour();
    }

    /// <summary>The output gathered so far: production starts when the holding starts (the end
    /// time less the row's TotalCanHoldTime seconds) and stops at the end time.</summary>
    public int GetAccumedOutput_Realtime()
    {
        StrongholdStruct row = GetStrongholdStruct();
        if (row == null)
        {
            return 0;
        }
        ulong holdTime = (ulong)Math.Max(row.TotalCanHoldTime, 0) * 100;
        ulong produceStartTime = OccupyEndTime > holdTime ? OccupyEndTime - holdTime : 0;
        return UIJudianInfo.GetProducedOutput(GetOutputPerHour(), produceStartTime, OccupyEndTime);
    }

    /// <summary>What a raid would take: the row's RobPartRate percent of the output gathered so
    /// far.</summary>
    public int GetRobAttackAsset_Realtime()
    {
        StrongholdStruct row = GetStrongholdStruct();
        if (row == null)
        {
            return 0;
        }
        return (int)((long)GetAccumedOutput_Realtime() * row.RobPartRate / 100);
    }

    /// <summary>True when the local player holds the stronghold.</summary>
    public bool IsMyJudian()
    {
        return Player.LocalPlayer != null && OccupyPlayerID != 0 && OccupyPlayerID == Player.LocalPlayer.ID;
    }
}
