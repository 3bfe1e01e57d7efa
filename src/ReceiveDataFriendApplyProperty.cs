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
        value.FightPower = (UInt32)node.FightPower.Value;
        value.PlayerLevel = (UInt32)node.PlayerLevel.Value;
        value.PlayerName = (string)node.PlayerName.Value;
        value.RenQi = (Int32)node.RenQi.Value;
        value.SendPlayerID = (UInt64)node.SendPlayerID.Value;
        value.ServantTemplateID = (UInt32)node.ServantTemplateID.Value;
        value.VipLevel = (Int32)node.VipLevel.Value;
        return value;
    }
}
