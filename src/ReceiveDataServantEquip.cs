public class ReceiveDataServantEquip : ViReceiveDataNode
{
    public ViReceiveDataUInt32 EquipID;
    public ViReceiveDataUInt32 StarLevel;
}
