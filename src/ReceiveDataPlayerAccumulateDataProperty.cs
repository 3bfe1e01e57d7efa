/// <summary>
/// Received node holding a total accumulated UInt32 value.
/// </summary>
public class ReceiveDataPlayerAccumulateDataProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 TotalAccumulateValue;
}
