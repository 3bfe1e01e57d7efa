/*
 * Wraps UICopyBoardComponent as a window: AddReference finds or adds the component on the Anchors
 * child and registers it as a sub-panel, and ShowCopy forwards a space ID to it.
 */
using UnityEngine;


public class UICopyBoardWnd : ViewController {
    #region Field
    UICopyBoardComponent _comp;


    #endregion


    public UICopyBoardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) {

    }

    public UICopyBoardComponent Comp {
        get { return _comp; }
    }
    public override void Open() {

        base.Open();

    }

    public override void AddReference() {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICopyBoardComponent>();

        // If the prefab has no component on Anchors, one is added at runtime.
        if (_comp == null) {
            _comp=WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent< UICopyBoardComponent>();
        }

        AddSubPanel(_comp);

        
    }

    public void ShowCopy(int id) {
        // Calls made before AddReference has run are dropped.
        if (_comp != null) {
            _comp.ShowCopyBoard(id);
        }
        
    }
}
