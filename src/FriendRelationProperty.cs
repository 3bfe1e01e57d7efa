using System;

public struct FriendRelationProperty
{
    public UInt32 FightPower;
    public Int64 LastLoginTime;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 RenQi;
    public UInt32 ServantTemplateID;
    public UInt32 TiliReceiveState;
    public UInt32 TiliSendState;
    public UInt32 VipLevel;
}
