public class ReceiveDataCasinoItemProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 AlreadyOpened;
    public ViReceiveDataInt32 RandomIndex;
    public ViReceiveDataUInt32 TemplateID;
}
