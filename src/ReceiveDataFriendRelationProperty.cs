/*
 * Holds a received friend entry, with profile fields, last login time and the two Tili send and
 * receive states, and converts it into a plain FriendRelationProperty field by field.
 */
using System;

public class ReceiveDataFriendRelationProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 FightPower;
    public ViReceiveDataInt64 LastLoginTime;
    public ViReceiveDataUInt64 PlayerID;
    public ViReceiveDataInt32 PlayerLevel;
    public ViReceiveDataString PlayerName;
    public ViReceiveDataInt32 RenQi;
    public ViReceiveDataUInt32 ServantTemplateID;
    public ViReceiveDataInt32 TiliReceiveState;
    public ViReceiveDataInt32 TiliSendState;
    public ViReceiveDataInt32 VipLevel;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator FriendRelationProperty(ReceiveDataFriendRelationProperty node)
    {
        FriendRelationProperty value = new FriendRelationProperty();
        // FightPower, PlayerLevel and VipLevel are cast from Int32 to UInt32; unchecked, a value
        // of -5 becomes 4294967291.
        value.FightPower = (UInt32)node.FightPower.Value;
        value.LastLoginTime = node.LastLoginTime.Value;
        value.PlayerID = node.PlayerID.Value;
        value.PlayerLevel = (UInt32)node.PlayerLevel.Value;
        value.PlayerName = node.PlayerName.Value;
        value.RenQi = node.RenQi.Value;
        value.ServantTemplateID = node.ServantTemplateID.Value;
        // Both Tili states are copied as plain Int32 with no mapping.
        value.TiliReceiveState = node.TiliReceiveState.Value;
        value.TiliSendState = node.TiliSendState.Value;
        value.VipLevel = (UInt32)node.VipLevel.Value;
        return value;
    }
}
