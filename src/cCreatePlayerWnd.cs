/// <summary>
/// Window for WND_CREATEPLAYER that owns one GameObject carrying cCreatePlayerUI and is reached
/// through the lazily created singleton Instance. Activation builds the object only when none
/// exists, puts it on the logic layer and tag under the window manager's root, and then runs the
/// base activation. Deactivation and destruction run the base callback first, then destroy and
/// clear the object, so the next activation builds a fresh form. SetRandName passes a name to the
/// form and does nothing while no object exists.
/// </summary>
public class cCreatePlayerWnd : iWndInterface
{
    private cCreatePlayerWnd() : base(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER)
    {
    }

    private static cCreatePlayerWnd _Instance = null;

    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        if (_ui == null)
        {
            _ui = new UnityEngine.GameObject(typeof(cCreatePlayerWnd).Name);
            _ui.layer = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
            _ui.tag = UnityLayerAndTags.mUnityTag_Logic;
            _ui.transform.parent = cWndManager.Instance.mWndManagerGameObjectRef.transform;
            _ui.isStatic = true;
            _ui.AddComponent<cCreatePlayerUI>();
        }
        base.CallbackActiveWnd(_ParentWnd, _OpenMode);
    }

    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        base.CallbackDeactiveWnd(_OpenMode);
        if (_ui != null)
        {
            UnityEngine.Object.DestroyObject(_ui);
        }
        _ui = null;
    }

    public void SetRandName(string kName)
    {
        if (_ui != null)
        {
            cCreatePlayerUI uiScript = _ui.GetComponent<cCreatePlayerUI>();
            uiScript.SetRandName(kName);
        }
    }

    public override void CallbackDestoryWnd()
    {
        base.CallbackDestoryWnd();
        if (_ui != null)
        {
            UnityEngine.Object.DestroyObject(_ui);
        }
        _ui = null;
    }

    UnityEngine.GameObject _ui;

    public static cCreatePlayerWnd Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new cCreatePlayerWnd();
            }
            return _Instance;
        }
    }
}
