using System;
using System.Collections.Generic;

/// <summary>
/// One reward tier of a charge or consume activity: what must be reached (needNumber against
/// currentNumber), whether it was claimed (isGain), its rewards, and the handlers its item view
/// sets to hear when the reward, charge or consume state changes.
/// The player's state comes from the records the server keeps in step: the amount reached in the
/// activity is AccumulateDataList under the activity's ID (chargeKey), and a claimed tier is
/// TotalChargeRewardList under activity ID * 100 + tier (as the accumulate activity keys its tiers).
/// </summary>
public class RewardDataBase : ActivityItemDataBase
{
    public int ID;
    public uint headerID;
    public uint tierIndex;
    public string title = string.Empty;
    public OperatorActionType actionType;
    public ViStreamUInt32 chargeKey;
    public uint needNumber;
    public uint currentNumber;
    public bool isGain;
    public RewardStruct rewardItem;
    public List<RewardItems> rewardItemList = new List<RewardItems>();
    // The config builders fill rewardItemList; the item view reads listRewardItem.
    public List<RewardItems> listRewardItem { get { return rewardItemList; } }
    public UIDelegate.Dele OnRewardStateUpdate;
    public UIDelegate.Dele OnChargeStateUpdate;
    public UIDelegate.Dele OnConsumeStateUpdate;

    ViAsynCallback<ViReceiveDataNode, object> _amountCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _rewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    ViStreamUInt32 rewardKey { get { return new ViStreamUInt32(headerID * 100 + tierIndex); } }

    /// <summary>Reads the player's state of this tier and listens for changes of it.</summary>
    public void AttachRewardListener()
    {
        _ReadState();
        _amountCallback.End();
        _rewardCallback.End();
        Player.LocalPlayer.Property.AccumulateDataList.CallbackList.Attach(_amountCallback, _OnAmountUpdate);
        Player.LocalPlayer.Property.TotalChargeRewardList.CallbackList.Attach(_rewardCallback, _OnRewardUpdate);
    }

    void _ReadState()
    {
        ReceiveDataPlayerAccumulateDataProperty amount = null;
        Player.LocalPlayer.Property.AccumulateDataList.TryGetValue(chargeKey, out amount);
        currentNumber = amount != null ? amount.TotalAccumulateValue.Value : 0;
        ReceiveDataUInt8Property state = null;
        Player.LocalPlayer.Property.TotalChargeRewardList.TryGetValue(rewardKey, out state);
        isGain = state != null && state.Value.Value > 0;
    }

    void _OnAmountUpdate(UInt32 eventID, ViReceiveDataNode node, object oldObject)
    {
        _ReadState();
        UIDelegate.Dele dele = actionType == OperatorActionType.ACTION_TOTAL_CONSUME_REWARD ? OnConsumeStateUpdate : OnChargeStateUpdate;
        if (dele != null)
            dele();
    }

    void _OnRewardUpdate(UInt32 eventID, ViReceiveDataNode node, object oldObject)
    {
        _ReadState();
        if (OnRewardStateUpdate != null)
            OnRewardStateUpdate();
    }

    /// <summary>Asks the server for this tier's reward: consume tiers by activity and tier, charge
    /// tiers by the tier's reward key.</summary>
    public void CollectReward()
    {
        if (actionType == OperatorActionType.ACTION_TOTAL_CONSUME_REWARD)
            PlayerCellInvoker.PlayerRequestDayConsumeReward(Player.LocalPlayer, headerID, tierIndex);
        else
            PlayerCellInvoker.PlayerRequestTotalChargeReward(Player.LocalPlayer, headerID * 100 + tierIndex);
    }

    public override bool needTip()
    {
        _ReadState();
        return currentNumber >= needNumber && !isGain;
    }
}
