/*
 * Holds received data on a chat-banned player and converts it into a plain ChatBannedProperty;
 * three Int32 fields are cast to UInt32 and the rest copied as they are.
 */
using System;

public class ReceiveDataChatBannedProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 FightPower;
    public ViReceiveDataInt64 LastLoginTime;
    public ViReceiveDataUInt64 PlayerID;
    public ViReceiveDataInt32 PlayerLevel;
    public ViReceiveDataString PlayerName;
    public ViReceiveDataUInt32 ShowHeroID;
    public ViReceiveDataInt32 VipLevel;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator ChatBannedProperty(ReceiveDataChatBannedProperty node)
    {
        ChatBannedProperty value = new ChatBannedProperty();
        // In an unchecked context a negative Int32 wraps, so -1 becomes 4294967295; the same holds
        // for PlayerLevel and VipLevel below.
        value.FightPower = (UInt32)node.FightPower.Value;
        value.LastLoginTime = node.LastLoginTime.Value;
        value.PlayerID = node.PlayerID.Value;
        value.PlayerLevel = (UInt32)node.PlayerLevel.Value;
        value.PlayerName = node.PlayerName.Value;
        value.ShowHeroID = node.ShowHeroID.Value;
        value.VipLevel = (UInt32)node.VipLevel.Value;
        return value;
    }
}
