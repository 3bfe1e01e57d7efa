using UnityEngine;

/// <summary>
/// Settlement window of a battle. ShowFail only records the outcome; the window shows its
/// "Anchors/Fail" part instead of "Anchors/Win" the next time it is switched in.
/// </summary>
public class UISettleAccountWnd : ViewController
{
    private bool _isSuccess = true;

    public UISettleAccountWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public bool IsSuccess
    {
        get { return _isSuccess; }
    }

    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();
        _ShowPanel();
    }

    public void ShowFail()
    {
        _isSuccess = false;
    }

    private void _ShowPanel()
    {
        if (WndRootGameobject == null)
        {
            return;
        }
        Transform win = WndRootGameobject.transform.Find("Anchors/Win");
        Transform fail = WndRootGameobject.transform.Find("Anchors/Fail");
        if (win != null)
        {
            win.gameObject.SetActive(_isSuccess);
        }
        if (fail != null)
        {
            fail.gameObject.SetActive(!_isSuccess);
        }
    }
}
