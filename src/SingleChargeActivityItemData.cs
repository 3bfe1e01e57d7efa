using System;

/// <summary>
/// One single-charge reward of the activity: its config from the server (extraData) and the
/// player's state for that charge (rewardProperty: times claimed and times claimable, kept in
/// step by the server in SingleChargeRewardList under the charge ID). OnRewardStateChange is
/// raised whenever that list changes.
/// </summary>
public class SingleChargeActivityItemData : ActivityItemDataBase
{
    public UIDelegate.Dele OnRewardStateChange;
    public SingleChargeRewardProperty extraData;
    public ReceiveDataSingleChargeRewardProperty rewardProperty;

    ViAsynCallback<ViReceiveDataNode, object> _rewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>Reads the player's state for this charge and listens for its changes.</summary>
    public void AttachRewardListener()
    {
        _ReadRewardProperty();
        _rewardCallback.End();
        Player.LocalPlayer.Property.SingleChargeRewardList.CallbackList.Attach(_rewardCallback, _OnRewardListUpdate);
    }

    void _ReadRewardProperty()
    {
        rewardProperty = null;
        Player.LocalPlayer.Property.SingleChargeRewardList.TryGetValue(new ViStreamUInt32(extraData.ChargeID), out rewardProperty);
    }

    void _OnRewardListUpdate(UInt32 eventID, ViReceiveDataNode node, object oldObject)
    {
        _ReadRewardProperty();
        if (OnRewardStateChange != null)
            OnRewardStateChange();
    }

    /// <summary>Claims remain: fewer claimed than the config's reward times.</summary>
    public bool isTimesValid()
    {
        return rewardProperty == null || rewardProperty.HadRewardTimes.Value < extraData.RewardTimes;
    }

    /// <summary>A charge was made that has not been claimed yet.</summary>
    public bool isQulified()
    {
        return rewardProperty != null && rewardProperty.CanRewardTimes.Value > 0;
    }

    public override bool needTip()
    {
        _ReadRewardProperty();
        return isTimesValid() && isQulified();
    }
}
