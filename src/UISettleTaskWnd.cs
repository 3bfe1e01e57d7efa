/*
 * Opens the task settlement window and hands result data to a UISettleTaskComponent on the
 * prefab's "Anchors" child. AddReference finds or adds that component and registers it as a
 * sub-panel. ShowSuccess stores the data and forwards it at once, and SwitchSubPanel forwards the
 * stored data again.
 */
using UnityEngine;
/*
UISettleTaskWnd:
    备注：
        1.跳出窗口
        2.任务结算
 */
public class UISettleTaskWnd : ViewController
{
    private UISettleTaskComponent _hudComp;
    private ClearSpaceResultProperty _rewardsData = new ClearSpaceResultProperty();
    private bool _isSuccess = true;//备注：是否通关

    public UISettleTaskWnd( WndModuleDefine.WNDMODULE model, string wndName, string prefabName )
            : base( model, wndName, prefabName, -1 )
    {
    }


    public UISettleTaskComponent HudComp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // 备注：把组件做到prefab上面
        _hudComp = WndRootGameobject.transform.Find( "Anchors" ).GetComponent<UISettleTaskComponent>();
        // Adds the component when the prefab lacks one, so _hudComp is set whenever "Anchors"
        // exists.
        if( _hudComp == null )
        {
            _hudComp = WndRootGameobject.transform.Find( "Anchors" ).gameObject.AddComponent<UISettleTaskComponent>();
        }
        AddSubPanel( _hudComp ) ;
    }

    void _SetTestData()
    {
        _rewardsData.PlayerExp = 200;
    }
    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();
        _ShowPanel();
    }

    void _ShowPanel()
    {
        if (_hudComp != null)
        {
            _hudComp.ShowSuccess(_rewardsData);
        }
    }
    /// <summary>
    /// rewardItems must not be null, since the log line reads its PlayerExp. If the component is
    /// not yet set, the stored data is shown later by SwitchSubPanel.
    /// </summary>
    public void ShowSuccess(ClearSpaceResultProperty rewardItems)
    {
        _isSuccess = true;
        _rewardsData = new ClearSpaceResultProperty();
        _SetTestData();
        _rewardsData = rewardItems;
        HayDebug.LogWarning("_ShowPanel:" + rewardItems.PlayerExp); if (_hudComp != null)
        {
            HayDebug.LogWarning("ShowSuccess:");
            _hudComp.ShowSuccess(rewardItems);
        }
    }
}
