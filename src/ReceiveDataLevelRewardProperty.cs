/// <summary>
/// Received level reward node holding one Int32 receive state.
/// </summary>
public class ReceiveDataLevelRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 ReceiveState;
}
