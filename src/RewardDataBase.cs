using System.Collections.Generic;

/// <summary>
/// One reward tier of a charge or consume activity: what must be reached (needNumber against
/// currentNumber), whether it was claimed (isGain), its rewards, and the handlers its item view
/// sets to hear when the reward, charge or consume state changes.
/// </summary>
public class RewardDataBase : ActivityItemDataBase
{
    public int ID;
    public string title = string.Empty;
    public OperatorActionType actionType;
    public ViStreamUInt32 chargeKey;
    public uint needNumber;
    public uint currentNumber;
    public bool isGain;
    public RewardStruct rewardItem;
    public List<RewardItems> rewardItemList = new List<RewardItems>();
    public List<RewardItems> listRewardItem = new List<RewardItems>();
    public UIDelegate.Dele OnRewardStateUpdate;
    public UIDelegate.Dele OnChargeStateUpdate;
    public UIDelegate.Dele OnConsumeStateUpdate;
}
