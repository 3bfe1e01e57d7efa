/// <summary>
/// Received login compensation: free and paid receive values and a last total.
/// </summary>
public class ReceiveDataLoginCompensateProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 BuyReceived;
    public ViReceiveDataInt32 FreeReceived;
    public ViReceiveDataInt32 LastTotal;
}
