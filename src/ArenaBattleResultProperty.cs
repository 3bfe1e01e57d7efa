using System;
using System.Collections.Generic;

public class ArenaBattleResultProperty
{
    public List<ArenaExtraMessge> ArenaExtraMessgeList = new List<ArenaExtraMessge>();
    public List<FightDropItem> FightDropItemList = new List<FightDropItem>();
    public UInt32 FromBestRank;
    public UInt32 FromRank;
    public UInt32 Ret;
    public UInt32 RewardMoney;
    public UInt32 ToRank;
}
