public class ReceiveDataSpaceProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Star;
}
