/*
 * Turntable settings; DayCostList starts as a ready TurntableDayCostList, and the time fields are
 * stored as strings.
 */
using System;
using System.Collections.Generic;

public class TurntableDataProperty
{
    public UInt32 CostYuanBao;
    public TurntableDayCostList DayCostList = new TurntableDayCostList();
    public UInt32 DropGroupID;
    public string PrizeEndTime;
    public string RankEndTime;
    public Int32 RankRewardType;
    public string StartTime;
    public Int32 TurnPrice;
    public Int32 TurnScore;
}
