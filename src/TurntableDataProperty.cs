using System;
using System.Collections.Generic;

public class TurntableDataProperty
{
    public Int32 CostYuanBao;
    public List<UInt32> DayCostList = new List<UInt32>();
    public UInt32 DropGroupID;
    public string PrizeEndTime;
    public string RankEndTime;
    public Int32 RankRewardType;
    public string StartTime;
    public Int32 TurnPrice;
    public Int32 TurnScore;
}
