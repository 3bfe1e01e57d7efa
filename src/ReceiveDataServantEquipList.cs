public class ReceiveDataServantEquipList : ViReceiveDataNode
{
}
