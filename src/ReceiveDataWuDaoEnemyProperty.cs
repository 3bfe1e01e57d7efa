public class ReceiveDataWuDaoEnemyProperty : ViReceiveDataNode
{
}
