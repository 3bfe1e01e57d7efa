/*
 * Window controller for the dialog. AddReference finds the UIDialogComponent on the Anchors child,
 * adding one if it is absent, and registers it as a sub-panel. SetData and the hide/show calls are
 * forwarded to that component and have no visible effect until AddReference has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 对话ViewController
/// </summary>

public class UIDialogWnd : ViewController {

    UIDialogComponent _hudComp;

    List<TalkBasicStruct> _dataList = new List<TalkBasicStruct>();

    public UIDialogWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1) {
    }

    public UIDialogComponent Comp {
        get {
            return _hudComp;
        }
    }

    public override void Open() {
        base.Open();
    }

    public override void Close() {
        base.Close();
    }

    public void HideOtherExceptSkip() {
        if (_hudComp != null) {
            _hudComp.HideOtherExceptSkip();
        }
    }
    public void ShowOtherExceptSkip() {
        if (_hudComp != null) {
            _hudComp.ShowOtherExceptSkip();
        }
    }

    public override void AddReference() {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIDialogComponent>();
        if (_hudComp == null) {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDialogComponent>();
        }
        AddSubPanel(_hudComp);
    }

    /// <summary>
    /// The list is stored here even before the component exists, but only the component call puts
    /// it on screen.
    /// </summary>
    public virtual void SetData(List<TalkBasicStruct> dataList, bool hideSkip = false,bool OnlySkip = false) {
        this._dataList = dataList;
        if (_hudComp != null) {
            _hudComp.SetDataList(dataList, hideSkip,OnlySkip);
        }
    }
}
