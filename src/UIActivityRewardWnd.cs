/// <summary>
/// Reward preview window of an activity space. Keeps the space and its reward row handed over
/// before it opens.
/// </summary>
public class UIActivityRewardWnd : ViewController
{
    private ActivitySpace _space;
    private ActivityRewardStruct _rewardStruct;

    public UIActivityRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public ActivitySpace Space
    {
        get { return _space; }
    }

    public ActivityRewardStruct RewardStruct
    {
        get { return _rewardStruct; }
    }

    public void SetData(ActivitySpace space, ActivityRewardStruct rewardStruct)
    {
        _space = space;
        _rewardStruct = rewardStruct;
    }
}
