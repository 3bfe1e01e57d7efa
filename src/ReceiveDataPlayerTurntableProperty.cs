/// <summary>
/// Received turntable state: daily and total YuanBao spent, score, turn count and prize state.
/// </summary>
public class ReceiveDataPlayerTurntableProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 DayCostYuanBao;
    public ViReceiveDataInt32 PrizeState;
    public ViReceiveDataUInt32 Score;
    public ViReceiveDataUInt32 TotalCostYuanBao;
    public ViReceiveDataUInt32 TurnTimes;
}
