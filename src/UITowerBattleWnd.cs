/*
 * Window controller for the tower dungeon battle screen. AddReference finds or attaches
 * UITowerBattleWndComponent on the "Anchors" child and registers it as a sub-panel. Every other
 * method passes its call on to that component.
 */
using UnityEngine;

/*塔副本战斗界面
 */

public class UITowerBattleWnd : ViewController
{
    private UITowerBattleWndComponent _comp;

    public UITowerBattleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UITowerBattleWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The component is added at runtime when the prefab lacks it, so Comp is non-null after
        // this step.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITowerBattleWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITowerBattleWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void switchBattleWndMode(BattleWndModeEnum mode , bool PlayTweenEffect) {
        // Calls made before AddReference are silently dropped by these null checks.
        if (_comp != null)
        {
            _comp.switchBattleWndMode(mode , PlayTweenEffect);
        }
    }

    public void playTowerTaskSettle() {
        if (_comp != null) { 
            _comp.playTowerTaskSettle();
        }
    }

    //### 塔任务
    public void CmpTask(bool rewardStar)
    {
        if (_comp != null)
        {
            _comp.CmpTask(rewardStar);
        }
    }

    public void updateTaskView(ConditionStruct conditionStruct, int count)
    {
        if (_comp != null)
        {
            _comp.updateTaskView(conditionStruct, count);
        }
    }
    public void initTaskView()
    {
        if (_comp != null)
        {
            _comp.initTaskView();
        }
    }
}
