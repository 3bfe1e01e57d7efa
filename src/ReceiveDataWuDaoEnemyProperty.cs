using System;

public class ReceiveDataWuDaoEnemyProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 CurrentScreen;
    public ViReceiveDataInt32 FightPower;
    public ViReceiveDataUInt64 PlayerID;
    public ViReceiveDataInt32 PlayerLevel;
    public ViReceiveDataString PlayerName;
    public ViReceiveDataUInt32 ShowHeroID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator WuDaoEnemyProperty(ReceiveDataWuDaoEnemyProperty node)
    {
        WuDaoEnemyProperty value = new WuDaoEnemyProperty();
        value.CurrentScreen = (UInt32)node.CurrentScreen.Value;
        value.FightPower = (Int32)node.FightPower.Value;
        value.PlayerID = (UInt64)node.PlayerID.Value;
        value.PlayerLevel = (Int32)node.PlayerLevel.Value;
        value.PlayerName = node.PlayerName.Value;
        value.ShowHeroID = (UInt32)node.ShowHeroID.Value;
        return value;
    }
}
