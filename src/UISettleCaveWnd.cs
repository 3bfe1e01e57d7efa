/*
 * Holds one stage result (a success given as an item list, a success given as a result object, or
 * a failure) and shows it through a UISettleCaveComponent on the window's Anchors child. A result
 * can arrive before or after AddReference builds that component. The public Show methods store the
 * outcome in fields and forward it at once only when the component exists. SwitchSubPanel replays
 * the stored outcome through _ShowPanel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISettleCaveWnd : ViewController
{
    private UISettleCaveComponent _hudComp;                                                    //界面UI组件

    private uint _spaceID;                                                            //关卡ID
    private List<BattleDropProperty> _rewards = new List<BattleDropProperty>();         //奖励
    private int _jinBi = 110;                                                           //金币
    private int _exp = 350;                                                             //经验

    public UISettleCaveWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }
    public UISettleCaveComponent HudComp
    {
        get{return _hudComp;}
    }
    public override void Open()
    {
        
        base.Open();
    }

    public override void AddReference()
    {
        // The prefab must have an Anchors child; an existing component there is reused, otherwise
        // one is added at runtime.
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISettleCaveComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISettleCaveComponent>();
        }

        _SetTestData();
        // The cached result reaches the HUD before AddSubPanel, so the HUD holds data even if no
        // ShowSuccess call has come yet.
        _hudComp.SetData(_rewardsData);
        //基类方法调用，启动界面组件Update等方法
        AddSubPanel(_hudComp);
    }

    private ClearSpaceResultProperty _rewardsData =  new ClearSpaceResultProperty();

    private void _SetTestData()
    {
    }

    /// <summary>
    /// With these defaults, a window shown before any Show call presents a success built from the
    /// default result object.
    /// </summary>
    private bool _isSuccess = true;
    private bool _useItemRewards = false;

    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();

        // Runs on every switch, so a result that arrived while _hudComp was still null is shown
        // now.
        _ShowPanel();
    }

    private void _ShowPanel()
    {
        if (_isSuccess)
        {
            if (_hudComp != null)
            {
                // Picks the HUD overload that matches whichever public ShowSuccess ran last.
                if (_useItemRewards)
                {
                    _hudComp.ShowSuccess(_jinBi, _exp, _rewards);
                }
                else
                {
                    _hudComp.ShowSuccess(_rewardsData);
                }
            }
        }
        else
        {
            if (_hudComp != null)
            {
                _hudComp.ShowFail();
            }
        }
    }
    public void ShowSuccess(uint spaceID, int jinBi, int exp, List<BattleDropProperty> rewardItems)
    {
        _isSuccess = true;
        _rewards = rewardItems;
        _spaceID = spaceID;
        _jinBi = jinBi;
        _exp = exp;
        // Marks the item-list form so later replays use these values instead of _rewardsData.
        _useItemRewards = true;
        if (_hudComp != null)
        {
            _hudComp.ShowSuccess(jinBi, exp, rewardItems);
        }
    }
    public void ShowSuccess(ClearSpaceResultProperty rewardItems)
    {
        _isSuccess = true;
        _SetTestData();
        // Replaces the cached result and, when the panel is already built, hands it to the HUD.
        _rewardsData = rewardItems;
        // Returns to the result-object form, so a replay ignores values left by an earlier
        // item-list call.
        _useItemRewards = false;
        HayDebug.LogWarning("_ShowPanel:"+rewardItems.PlayerExp);
        if (_hudComp != null)
        {
            HayDebug.LogWarning("ShowSuccess:");
            _ShowPanel();
        }
    }

    public void ShowFail()
    {
        HayDebug.LogWarning("ShowFail:");
        // The flag is kept for the next _ShowPanel, and a HUD already built shows the failure now.
        _isSuccess = false;
        _ShowPanel();
    }
}
