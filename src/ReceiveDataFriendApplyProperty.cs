/*
 * Holds a received friend request, with the sender's id, name, level, fight power, RenQi, servant
 * template and VIP level, and converts it into a plain FriendApplyProperty.
 */
using System;

public class ReceiveDataFriendApplyProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 FightPower;
    public ViReceiveDataInt32 PlayerLevel;
    public ViReceiveDataString PlayerName;
    public ViReceiveDataInt32 RenQi;
    public ViReceiveDataUInt64 SendPlayerID;
    public ViReceiveDataUInt32 ServantTemplateID;
    public ViReceiveDataInt32 VipLevel;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator FriendApplyProperty(ReceiveDataFriendApplyProperty node)
    {
        FriendApplyProperty value = new FriendApplyProperty();
        // FightPower and PlayerLevel are cast to UInt32, so a negative received value wraps;
        // VipLevel stays Int32 here.
        value.FightPower = (UInt32)node.FightPower.Value;
        value.PlayerLevel = (UInt32)node.PlayerLevel.Value;
        value.PlayerName = node.PlayerName.Value;
        value.RenQi = node.RenQi.Value;
        value.SendPlayerID = node.SendPlayerID.Value;
        value.ServantTemplateID = node.ServantTemplateID.Value;
        value.VipLevel = node.VipLevel.Value;
        return value;
    }
}
