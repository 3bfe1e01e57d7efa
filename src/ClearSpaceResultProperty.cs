using System;
using System.Collections.Generic;

public class ClearSpaceResultProperty
{
    public List<BattleDropProperty> BattleDropPropertyList = new List<BattleDropProperty>();
    public List<Int32> CompleteConditonList = new List<Int32>();
    public UInt32 Flag;
    public UInt32 PlayerExp;
    public UInt32 RewaredMoney;
    public UInt32 RewaredZhenqi;
    public UInt32 ServantExp;
    public UInt32 SpaceID;
    public UInt32 Star;
}
