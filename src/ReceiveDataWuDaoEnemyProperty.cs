using System;

public class ReceiveDataWuDaoEnemyProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 CurrentScreen;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator WuDaoEnemyProperty(ReceiveDataWuDaoEnemyProperty node)
    {
        WuDaoEnemyProperty value = new WuDaoEnemyProperty();
        value.CurrentScreen = (UInt32)node.CurrentScreen.Value;
        return value;
    }
}
