using System;

public class ReceiveDataFriendApplyProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 FightPower;
    public ViReceiveDataUInt32 PlayerLevel;
    public ViReceiveDataString PlayerName;
    public ViReceiveDataUInt32 RenQi;
    public ViReceiveDataUInt64 SendPlayerID;
    public ViReceiveDataUInt32 ServantTemplateID;
    public ViReceiveDataUInt32 VipLevel;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator FriendApplyProperty(ReceiveDataFriendApplyProperty node)
    {
        FriendApplyProperty value = new FriendApplyProperty();
        value.FightPower = (UInt32)node.FightPower.Value;
        value.PlayerLevel = (UInt32)node.PlayerLevel.Value;
        value.PlayerName = (string)node.PlayerName.Value;
        value.RenQi = (UInt32)node.RenQi.Value;
        value.SendPlayerID = (UInt64)node.SendPlayerID.Value;
        value.ServantTemplateID = (UInt32)node.ServantTemplateID.Value;
        value.VipLevel = (UInt32)node.VipLevel.Value;
        return value;
    }
}
