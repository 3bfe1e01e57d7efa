public class ReceiveDataServantEquip : ViReceiveDataNode
{
    public ViReceiveDataUInt32 TemplateID;
    public ViReceiveDataUInt64 EquipID;
    public ViReceiveDataUInt32 StarLevel;
}
