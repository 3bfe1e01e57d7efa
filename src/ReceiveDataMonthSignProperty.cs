/// <summary>
/// Received monthly sign-in node holding one Int32 received value.
/// </summary>
public class ReceiveDataMonthSignProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 HaveReceived;
}
