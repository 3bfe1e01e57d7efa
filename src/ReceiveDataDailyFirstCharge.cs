/// <summary>
/// Received daily first-charge state: recharge count, charged amount and final reward value.
/// </summary>
public class ReceiveDataDailyFirstCharge : ViReceiveDataNode
{
    public ViReceiveDataInt32 DailyRechargeCount;
    public ViReceiveDataInt32 DaliyChargeRMB;
    public ViReceiveDataInt32 FinalRewardReceived;
}
