/*
 * Singleton window that, on each activation, builds a new GameObject on the logic layer under the
 * window manager's root and attaches a cHUDGUI to it. The movie-mask show and hide calls are
 * forwarded to that component. Deactivation and destruction both destroy the object and clear both
 * references, so mask calls made between them do nothing.
 */
using UnityEngine;

public class BattleHUDWnd : iWndInterface
{
    GameObject mcHUDObject;
    cHUDGUI mHudAgent;
    /// <summary>
    /// The constructor is private and passes WND_BATTLEHUD to the base, so the only instance comes
    /// from Instance.
    /// </summary>
    private BattleHUDWnd() : base(global::WndModuleDefine.WNDMODULE.WND_BATTLEHUD) { }
    static BattleHUDWnd _mInstance = null;

    public void ShowMovieMask()
    {
        if (mHudAgent != null)
        {
            mHudAgent.ShowMovieMask();
        }
    }
    /// <summary>
    /// hide movie wind mask
    /// </summary>
    public void HideMovieMask()
    {
        if (mHudAgent != null)
        {
            mHudAgent.HideMovieMask();
        }
    }

    #region ---实现虚函数---

    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        // Any HUD object left from an earlier activation is destroyed first, so repeated
        // activations do not keep the previous object alive alongside the new one.
        if (null != mcHUDObject)
        {
            GameObject.DestroyObject(mcHUDObject);
        }

        mcHUDObject = new GameObject(typeof(BattleHUDWnd).Name);
        if (null != mcHUDObject)
        {
            mcHUDObject.layer	= LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
			mcHUDObject.tag		= UnityLayerAndTags.mUnityTag_Logic;
            mcHUDObject.transform.parent	= cWndManager.Instance.mWndManagerGameObjectRef.transform;
            mcHUDObject.isStatic							= true;
            mHudAgent	= mcHUDObject.AddComponent<cHUDGUI>();
        }
    }

    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        base.CallbackDeactiveWnd(_OpenMode);
        if (null != mcHUDObject)
        {
            GameObject.DestroyObject(mcHUDObject);
        }

        // The references are cleared after the destroy so the mask methods stop forwarding until
        // the next activation.
        mcHUDObject = null;
        mHudAgent = null;
    }

    public override void CallbackDestoryWnd()
    {
        base.CallbackDestoryWnd();

        if (null != mcHUDObject)
        {
            GameObject.DestroyObject(mcHUDObject);
        }

        mcHUDObject = null;
        mHudAgent = null;
    }
    #endregion

    #region --外部变量与方法--

    public static BattleHUDWnd Instance
    {
        get
        {
            // Created on first access and reused afterwards.
            if (_mInstance == null)
                _mInstance = new BattleHUDWnd();
            return _mInstance;
        }
    }
    #endregion



}
