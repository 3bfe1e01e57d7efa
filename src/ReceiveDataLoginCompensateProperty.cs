public class ReceiveDataLoginCompensateProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BuyReceived;
    public ViReceiveDataUInt32 FreeReceived;
    public ViReceiveDataUInt32 LastTotal;
}
