/*
 * Holds a received WuDao opponent, with current screen, fight power, id, level, name and shown
 * hero, and converts it into a plain WuDaoEnemyProperty by copying every field unchanged, keeping
 * FightPower as signed Int32.
 */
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
        value.CurrentScreen = node.CurrentScreen.Value;
        value.FightPower = node.FightPower.Value;
        value.PlayerID = node.PlayerID.Value;
        value.PlayerLevel = node.PlayerLevel.Value;
        value.PlayerName = node.PlayerName.Value;
        value.ShowHeroID = node.ShowHeroID.Value;
        return value;
    }
}
