public class ReceiveDataPlayerTurntableProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 DayCostYuanBao;
    public ViReceiveDataInt32 PrizeState;
    public ViReceiveDataInt32 Score;
    public ViReceiveDataInt32 TotalCostYuanBao;
    public ViReceiveDataInt32 TurnTimes;
}
