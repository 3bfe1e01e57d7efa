public class GameUnitReceiveProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 AttackTotalForClient;
    public ViReceiveDataArray<ReceiveDataBuffProperty, ReceiveDataBuffProperty> BuffPropertyList;
    public ViReceiveDataUInt32 DefenceTotalForClient;
    public ViReceiveDataUInt32 HP;
    public ViReceiveDataUInt32 HPMaxTotalForClient;
    public ViReceiveDataUInt32 MoveSpeedTotalForClient;
    public ViReceiveDataUInt32 SP;
}
