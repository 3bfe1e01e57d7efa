/*
 * Window controller for the reward popup: AddReference finds or adds the UILevelRewardComponent
 * under "Anchors" and registers it as a sub-panel, and SetData forwards every argument to it,
 * doing nothing before AddReference has run.
 */
using UnityEngine;
using System.Collections;

public class UILevelRewardWnd : ViewController
{
    /// <summary>
    /// Selects which header UILevelRewardComponent shows; values follow declaration order starting
    /// at 0.
    /// </summary>
    public enum RewardWndType
    {
        REWARD_LEVEL,
        REWARD_TASK,
        REWARD_MONTHBOX,
		REWARD_TOWER_LEVEL,
		REWARD_TOWER_LEVEL2,
        REWARD_WUDAOHUI,
		REWARD_MENTAL_ROB,
        REWARD_UNIOIN_TECH,
        REWARD_NEWSYSTEM_OPEN,
        REWARD_UNION_COPY_PASS,
        REWARD_CORNUCOPIA,
    }

    private UILevelRewardComponent _comp;
    public UILevelRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UILevelRewardComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // The component's pooled item heads are released together with this window's listeners.
        _comp.DeleteEventListener();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILevelRewardComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILevelRewardComponent>();
        }

        AddSubPanel(_comp);
    }

    public void SetData(RewardWndType rewardType, int rewardStatus, RewardStruct rewardStruct, UIDelegate.Dele<ArrayList> callBack = null, ArrayList callBackData = null)
    {
        if (_comp != null)
        {
            _comp.SetData(rewardType, rewardStatus, rewardStruct, callBack, callBackData);
        }
    }
}
