/*
 * Controller for the boss intro window. AddReference finds or attaches a UIBossInfoComponent on
 * "Anchors". SetData loads the boss's MonsterBasic record and starts the component's intro view,
 * and does nothing before AddReference has run.
 */
using UnityEngine;

/// <summary>
/// 此窗口随便战斗场景关闭
/// 全局类窗口,中心区域弹出提示界面
/// </summary>
public class UIBossInfoWnd : ViewController
{
    public UIBossInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }
    private UIBossInfoComponent _comp;
    public UIBossInfoComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBossInfoComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBossInfoComponent>();
        }
        AddSubPanel(_comp);
    }
    public void SetData(int BossID)
    {
        if (_comp != null)
        {
            // The record is looked up by the int id, and initView takes its Name and Note for the
            // two labels.
            MonsterBasic monsterData = ViSealedDB<MonsterBasic>.Data(BossID);
            
            _comp.initView(monsterData);
        }
    }
}
