public class ReceiveDataCasinoItemProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 AlreadyOpened;
    public ViReceiveDataUInt32 RandomIndex;
    public ViReceiveDataUInt32 TemplateID;
}
