public class ReceiveDataServantEquip : ViReceiveDataNode
{
    public ViReceiveDataUInt32 TemplateID;
    public ViReceiveDataUInt32 EquipID;
    public ViReceiveDataUInt32 StarLevel;
}
