/*
 * Window controller for the draw-card reward view. AddReference finds or adds
 * UIDrawCardRewardWndComponent on the Anchors child and registers it as a sub-panel, and SetData
 * forwards the reward drops once the component exists. DeleteEventListener also clears the
 * component's listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDrawCardRewardWnd : ViewController {
    UIDrawCardRewardWndComponent _comp = null;

    public UIDrawCardRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1) {
    }

    public UIDrawCardRewardWndComponent Comp {
        get {
            return _comp;
        }
    }

    public override void Open() {
        base.Open();
    }

    public override void DeleteEventListener() {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }

    public override void AddReference() {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIDrawCardRewardWndComponent>();
        if (_comp == null) {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDrawCardRewardWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void Close() {
        base.Close();
    }

    /// <summary>
    /// When the child window is WND_FAERY_ACTIVE, the component handles returning from card info
    /// before the base back navigation runs.
    /// </summary>
    public override void Back() {
        if(this.Child == WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE) {
            _comp._OnCardInfoBack();
        }
        base.Back();
    }

    public void SetData(List<DropPool> rewardList) {
        if (_comp != null) {
            _comp.SetData(rewardList);
        }
    }
}
