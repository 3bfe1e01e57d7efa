/// <summary>
/// Received daily reward node holding one Int32 receive state.
/// </summary>
public class ReceiveDataDailyRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 ReceiveState;
}
