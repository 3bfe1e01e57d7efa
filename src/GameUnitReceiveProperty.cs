/// <summary>
/// Receive-side node of a game unit: HP, SP and four client total values as ViReceiveDataInt32,
/// plus an array of ReceiveDataBuffProperty entries.
/// </summary>
public class GameUnitReceiveProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 AttackTotalForClient;
    public ViReceiveDataArray<ReceiveDataBuffProperty, ReceiveDataBuffProperty> BuffPropertyList;
    public ViReceiveDataInt32 DefenceTotalForClient;
    public ViReceiveDataInt32 HP;
    public ViReceiveDataInt32 HPMaxTotalForClient;
    public ViReceiveDataInt32 MoveSpeedTotalForClient;
    public ViReceiveDataInt32 SP;
}
