/// <summary>
/// Received half-price reward node holding one Int32 buy state.
/// </summary>
public class ReceiveDataHalfRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 HalfBuyState;
}
