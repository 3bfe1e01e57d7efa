using System;

public class FriendApplyProperty
{
    public Int32 FightPower;
    public Int32 PlayerLevel;
    public string PlayerName;
    public Int32 RenQi;
    public UInt64 SendPlayerID;
    public UInt32 ServantTemplateID;
    public Int32 VipLevel;
}
