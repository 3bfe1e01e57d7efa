/*
 * Controls the arena reward window. Open and Show register it with the main bottom bar before the
 * base call, passing code 1247 and _OnCloseCallBack; Close unregisters it first. AddReference
 * finds UIPvpRewardComponent on "Anchors", or adds one, and registers it as a sub panel. The close
 * callback relies on that component, so AddReference must have run first.
 */
using UnityEngine;

public class UIPvpRewardWnd : ViewController {
    private UIPvpRewardComponent _comp;

    public UIPvpRewardWnd(WndModuleDefine.WNDMODULE model,string wndName,string prefabName)
        : base(model,wndName,prefabName) { }

    public override void Open() {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,1247,null);
        base.Open();
    }

    public override void Show() {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,1247,null);
        base.Show();
    }

    public override void Close() {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void Back() {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type) {
        base.PopChild(type);
        // After a child other than the bottom bar is popped, the bottom bar's depth is set one
        // above this window's panel so it draws on top.
        if(type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type) {
        base.SwitchToChild(type);
    }

    public void _OnCloseCallBack() {
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference() {
        _comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UIPvpRewardComponent>();
        if(_comp == null) {
            _comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPvpRewardComponent>();
        }
        AddSubPanel(_comp);

    }
}
