/*
 * Plain data record for a cleared space; its two lists start empty, so a fresh instance appends
 * both as count 0.
 */
using System;
using System.Collections.Generic;

public class ClearSpaceResultProperty
{
    public List<BattleDropProperty> BattleDropPropertyList = new List<BattleDropProperty>();
    public List<UInt32Property> CompleteConditonList = new List<UInt32Property>();
    public Int32 Flag;
    public Int32 PlayerExp;
    public Int32 RewaredMoney;
    public Int32 RewaredZhenqi;
    public Int32 ServantExp;
    public UInt32 SpaceID;
    public Int32 Star;
}
