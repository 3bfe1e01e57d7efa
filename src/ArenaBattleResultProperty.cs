/*
 * Arena battle result holding extra-message and drop lists, which start empty, plus rank, Ret and
 * reward money values.
 */
using System;
using System.Collections.Generic;

public class ArenaBattleResultProperty
{
    public List<ArenaExtraMessge> ArenaExtraMessgeList = new List<ArenaExtraMessge>();
    public List<FightDropItem> FightDropItemList = new List<FightDropItem>();
    public Int32 FromBestRank;
    public Int32 FromRank;
    public Int32 Ret;
    public Int32 RewardMoney;
    public Int32 ToRank;
}
