using System;
using System.Collections.Generic;

public class MSpacePlayerProperty
{
    public UInt32 EquipStarMaster;
    public UInt32 FightPower;
    public string Name;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public UInt32 ServantTemplateID;
    public UInt32 SuitRank;
    public MSpaceSwordsmanPropertyList SwordsmanList = new MSpaceSwordsmanPropertyList();
    public string TitleID;
    public UInt32 VipLevel;
}
