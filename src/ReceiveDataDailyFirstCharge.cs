public class ReceiveDataDailyFirstCharge : ViReceiveDataNode
{
    public ViReceiveDataUInt32 DailyRechargeCount;
    public ViReceiveDataUInt32 DaliyChargeRMB;
    public ViReceiveDataUInt32 FinalRewardReceived;
}
