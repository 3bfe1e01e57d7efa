public class ReceiveDataMonthSignProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 HaveReceived;
}
