/*
 * Finds or attaches a UIBattleSpaceProcessComponent on the window's "Anchors" child and registers
 * it as a sub panel. The progress bar calls are then forwarded to that component. Before
 * AddReference runs, the show and hide calls do nothing because of the null checks.
 */
using UnityEngine;

public class UIBattleSpaceProcessWnd : ViewController
{
    public UIBattleSpaceProcessWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }


    private UIBattleSpaceProcessComponent _hudComp;
    public UIBattleSpaceProcessComponent HudComp
    {
        get
        {
            return _hudComp;
        }
    }
    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBattleSpaceProcessComponent>();
        if( _hudComp == null )
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBattleSpaceProcessComponent>();
        }
        AddSubPanel(_hudComp);
    }

    /// <summary>
    /// The start, target and max values go to the component unchanged, with no range check here.
    /// </summary>
    public void ShowSpaceProcess( int start, int target, int max )
    {
        if( _hudComp != null )
        {
            _hudComp.ShowSpaceProcess( start, target, max );
        }
    }
    ///隐藏进度条
    public void HideSpaceProcess()
    {
        if( _hudComp != null )
        {
            _hudComp.HideSpaceProcess();
        }
    }
}
