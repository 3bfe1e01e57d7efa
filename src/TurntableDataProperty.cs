using System;
using System.Collections.Generic;

public class TurntableDataProperty
{
    public UInt32 CostYuanBao;
    public List<UInt32> DayCostList = new List<UInt32>();
    public UInt32 DropGroupID;
    public string PrizeEndTime;
    public string RankEndTime;
    public UInt32 RankRewardType;
    public Int64 StartTime;
    public UInt32 TurnPrice;
    public UInt32 TurnScore;
}
