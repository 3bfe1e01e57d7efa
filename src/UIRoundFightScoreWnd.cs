/*
 * Window controller that takes the UIRoundFightScoreComponent from its "Anchors" child, or adds
 * one when the prefab has none, registers it as a sub-panel and passes score updates to it.
 */
using UnityEngine;

public class UIRoundFightScoreWnd : ViewController {
    UIRoundFightScoreComponent _hudComp;
    public UIRoundFightScoreWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName): base(model, wndName, prefabName) { }
    public UIRoundFightScoreComponent Comp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRoundFightScoreComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent< UIRoundFightScoreComponent>();
        }
        AddSubPanel(_hudComp);
    }

    public void SetScore(int playerScore, int enemyScore)
    {
        // Updates are dropped while the window is closed or before AddReference has bound the
        // component; they are not kept for later.
        if (IsOpen() && _hudComp != null)
        {
            _hudComp.SetScore(playerScore, enemyScore);
        }
    }
}
