/*
 * Controller for the faction copy battle HUD window: it finds or adds a
 * UIUnionCopyFightWndComponent on the root's "Anchors" child, registers it as a sub panel, and
 * forwards score and condition calls to it, doing nothing when the component is missing.
 */
using UnityEngine;

public class UIUnionCopyFightWnd : ViewController
{
    #region 变量
    private UIUnionCopyFightWndComponent _hudComp;
    #endregion
    #region 基本方法
    public UIUnionCopyFightWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
    #endregion
    #region api
    public UIUnionCopyFightWndComponent Comp
    {
        get
        {
            return _hudComp;
        }
    }
    public override void Open()
    {
        base.Open();
    }
    #endregion
    #region UILogic
    public override void AddReference()
    {
        // 找到组件
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUnionCopyFightWndComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUnionCopyFightWndComponent>();
        }
        AddSubPanel(_hudComp);
    }
    /// <summary>
    /// 设置分数
    /// </summary>
    /// <param name="playerScore">玩家分数</param>
    public void SetScore(int playerScore)
    {
        // Scores are dropped while the window is closed.
        if (IsOpen() && null != _hudComp)
        {
            _hudComp.SetCurrCompletedValue(playerScore);
        }
    }
    public void SetConditionLbPosReference(Vector3 thePosRefrence)
    {
        if (this.Comp != null)
        {
            this.Comp.SetConditionReachPos(thePosRefrence);
        }
    }
    public void AllConditionLbHandle(string[] conditionStrArry)
    {
        if (this.Comp != null)
        {
            this.Comp.AllCondtionLbHandle(conditionStrArry);
        }
    }
    #endregion
}
