/*
 * Data record of a player with a fixed three-entry SwordsmanList created with the object.
 */
using System;
using System.Collections.Generic;

public class MSpacePlayerProperty
{
    public Int32 EquipStarMaster;
    public Int32 FightPower;
    public string Name;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public UInt32 ServantTemplateID;
    public Int32 SuitRank;
    public MSpaceSwordsmanPropertyList SwordsmanList = new MSpaceSwordsmanPropertyList();
    public Int32 TitleID;
    public Int32 VipLevel;
}
