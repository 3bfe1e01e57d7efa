public class ReceiveDataWuDaoEnemyProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 CurrentScreen;
}
