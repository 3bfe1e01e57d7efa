/*
 * Temporary window for WND_SCENESELECT that shows cSceneSelectGUI on its own GameObject and is
 * reached through the lazily created singleton Instance.
 */
using UnityEngine;

/// <summary>
/// 临时界面，选择起始场景进入游戏
/// </summary>
public class cSceneSelectWnd : iWndInterface
{
    private cSceneSelectWnd() : base(WndModuleDefine.WNDMODULE.WND_SCENESELECT)
    {
    }

    private static cSceneSelectWnd _mInstance = null;

    /// <summary>
    /// Activation destroys any existing object and builds a new one each time, so every activation
    /// starts with an empty name field. The new object goes on the logic layer and tag under the
    /// window manager's root.
    /// </summary>
    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        if (mcSceneSelectGUIObject != null)
        {
            Object.DestroyObject(mcSceneSelectGUIObject);
        }
        mcSceneSelectGUIObject = new GameObject(typeof(cSceneSelectWnd).Name);
        if (mcSceneSelectGUIObject != null)
        {
            mcSceneSelectGUIObject.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
            mcSceneSelectGUIObject.tag = UnityLayerAndTags.mUnityTag_Logic;
            mcSceneSelectGUIObject.transform.parent = cWndManager.Instance.mWndManagerGameObjectRef.transform;
            mcSceneSelectGUIObject.isStatic = true;
            mcSceneSelectGUIObject.AddComponent<cSceneSelectGUI>();
        }
    }

    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        // The base deactivation runs first, then the object is destroyed and the field set to
        // null, so a later activation or destruction skips the destroy step.
        base.CallbackDeactiveWnd(_OpenMode);
        if (mcSceneSelectGUIObject != null)
        {
            Object.DestroyObject(mcSceneSelectGUIObject);
        }
        mcSceneSelectGUIObject = null;
    }

    public override void CallbackDestoryWnd()
    {
        base.CallbackDestoryWnd();
        if (mcSceneSelectGUIObject != null)
        {
            Object.DestroyObject(mcSceneSelectGUIObject);
        }
        mcSceneSelectGUIObject = null;
    }

    public void LevelLimit(string _LevelName)
    {
    }

    GameObject mcSceneSelectGUIObject;

    public static cSceneSelectWnd Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new cSceneSelectWnd();
            }
            return _mInstance;
        }
    }
}
