/*
 * A struct, so assigning it or adding it to a list copies all ten fields, including both Tili
 * states.
 */
using System;

public struct FriendRelationProperty
{
    public UInt32 FightPower;
    public Int64 LastLoginTime;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public Int32 RenQi;
    public UInt32 ServantTemplateID;
    public Int32 TiliReceiveState;
    public Int32 TiliSendState;
    public UInt32 VipLevel;
}
