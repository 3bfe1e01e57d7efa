public class ReceiveDataServantEquipList : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Count;
}
