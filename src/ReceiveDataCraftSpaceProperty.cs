public class ReceiveDataCraftSpaceProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 MaxStar;
}
