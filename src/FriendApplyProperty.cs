/*
 * Plain fields for one friend application: SendPlayerID, PlayerName, PlayerLevel, FightPower,
 * RenQi, VipLevel and ServantTemplateID.
 */
using System;

public class FriendApplyProperty
{
    public UInt32 FightPower;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public Int32 RenQi;
    public UInt64 SendPlayerID;
    public UInt32 ServantTemplateID;
    public Int32 VipLevel;
}
