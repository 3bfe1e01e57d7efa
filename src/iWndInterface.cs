/*
 * Base class for windows run by cWndManager. Each window holds a module id, a UI state and an
 * activation counter. The manager calls the _Manager* methods, which update that bookkeeping and
 * forward to virtual Callback* and group hooks; subclasses override the hooks, and the base
 * versions do nothing. Helper members such as GetWndGameObject, DiscardWnd, UIRoot and OpenSubWnd
 * delegate to cWndManager.Instance, passing this where the manager needs to know the calling
 * window. RegisterWnd and RegisterHelperWnd hand the instance to the manager's static registration
 * methods.
 */
using UnityEngine;

public class iWndInterface:iMemoryEventInterface
{
    //--UIModuleState---
    public enum UIModuleState
    {
        /// <summary>
        /// The preload and main-loop phases each have enter, main and exit values, grouped as 9–11
        /// and 99–101.
        /// </summary>
        UISTOPSTATE						= 0,
        UIPRELOADSTATEENTER				= 9,
        UIPRELOADMAINSTATE				= 10,
        UIPRELOADSTATEEXIT				= 11,
        UIMAINLOOPSTATEENTER			= 99,
        UIMAINLOOPMAINSTATE				= 100,
        UIMAINLOOPSTATEEXIT				= 101,
    }
    //------------------

    private UIModuleState mUIState = UIModuleState.UISTOPSTATE;
    /// <summary>
    /// Counts activations minus deactivations, with no lower bound. Activating twice and
    /// deactivating once leaves 1, so Actived stays true.
    /// </summary>
    private int mUIActivedCount = 0;
    public WndModuleDefine.WNDMODULE mWndModule = WndModuleDefine.WNDMODULE.WND_UNKNOWN;
    public bool mIsTopWnd = false;
    public bool mNeedDeactived = false;
    public cWndManager.WNDACTIONMESSAGE mClosedMode = cWndManager.WNDACTIONMESSAGE.UNKOWNACTION;
    public WndModuleDefine.WNDMODULE mNextWnd = WndModuleDefine.WNDMODULE.WND_UNKNOWN;

    /// <summary>
    /// Without an argument the window keeps WND_UNKNOWN as its module id.
    /// </summary>
    public iWndInterface(WndModuleDefine.WNDMODULE _wndModule = WndModuleDefine.WNDMODULE.WND_UNKNOWN)
    {
        mWndModule = _wndModule;
    }   
    //--------------------------------CALLBACK
    public UIModuleState State
    {
        get { return mUIState; }
    }

	public int ActivedCount
	{
		get{ return mUIActivedCount;}
	}

    //----------------------

    public void SwitchToUIMainState()
    {
        // Only a window in UIPRELOADMAINSTATE moves on, to UIPRELOADSTATEEXIT; every other state,
        // including the main loop, is left unchanged.
        if (mUIState == UIModuleState.UIMAINLOOPMAINSTATE)
            return;
        else if (mUIState != UIModuleState.UIPRELOADMAINSTATE)
            return;

        mUIState = UIModuleState.UIPRELOADSTATEEXIT;
    }

    //---------------------------------
    //外部重载自己行为,自己保存上层的窗口
    //---------------------------------

    public virtual void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
    {

    }

    public virtual void CallbackUpdate()
    {
    }

    public virtual void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {

    }

    public virtual void CallbackDestoryWnd()
    {

    }

    //----------------------------

    public void RegisterWnd()
    {
        cWndManager.RegisterWnd(this);
    }

    public void RegisterHelperWnd()
    {
        cWndManager.RegisterHelperWnd(this);
    }

    public bool Actived {
        get
        {
            return mUIActivedCount > 0;
        }
    }
    //******************CallbackFromManager****************
    public void _ManagerCallActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        // The counter is raised before the callback runs, so the override already sees Actived as
        // true.
        mUIActivedCount ++;

        CallbackActiveWnd(_ParentWnd, _OpenMode);
    }

    public void _ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        // The counter is lowered before the callback runs; after a single activation the override
        // sees Actived as false.
        mUIActivedCount --;

        CallbackDeactiveWnd(_OpenMode);
    }

    public void _ManagerCallDestoryWnd()
    {
        CallbackDestoryWnd();
    }

    //---------------WndGroup---------------------

    public virtual void RegisterWndToGroup(int _groupID, bool groupActiveState)
    {
    }

    public virtual void WndGroupAddToStack(int _groupID, int _stackIndex)
    {
    }

    public virtual void CallbackWndGroupActived(cWndManager.WNDACTIONMESSAGE _OpenMode, int _groupID)
    {
    }

    public virtual void CallbackWndGroupDeactived(cWndManager.WNDACTIONMESSAGE _OpenMode, int _groupID)
    {
    }

    public virtual void WndGroupDelFromStack(int _groupID, int _stackIndex)
    {
    }

    public virtual void UnregisterWndFromGroup(int _groupID, bool groupActiveState)
    {
    }

    //**********************EXTERN**************************

    public virtual bool IsOpen()
    {
        // The base answer is false; windows that track an open state override this.
        return false;
    }

    //*************************REFLASH***************
    public virtual void OnReconnectHandle()
    {
    }

    //**************************Manager--CallBack***********************
    //permission--wnd
    public void _ManagerRegisterWndToGroup(int _groupID, bool groupActiveState)
    {
        // Each _Manager* method gives the manager a non-virtual entry point that forwards to the
        // overridable group hook of the same purpose.
        RegisterWndToGroup(_groupID, groupActiveState);
    }

    public void _ManagerWndGroupAddToStack(int _groupID, int _stackIndex)
    {
        WndGroupAddToStack(_groupID, _stackIndex);
    }

    public void _ManagerWndGroupActived(cWndManager.WNDACTIONMESSAGE _OpenMode, int _groupID)
    {
        CallbackWndGroupActived(_OpenMode, _groupID);
    }

    public void _ManagerWndGroupDeactived(cWndManager.WNDACTIONMESSAGE _OpenMode, int _groupID)
    {
        CallbackWndGroupDeactived(_OpenMode, _groupID);
    }

    public void _ManagerWndGroupDelFromStack(int _groupID, int _stackIndex)
    {
        WndGroupDelFromStack(_groupID, _stackIndex);
    }

    public void _ManagerUnregisterWndFromGroup(int _groupID, bool groupActiveState)
    {
        UnregisterWndFromGroup(_groupID, groupActiveState);
    }
    //--------------------------SIMPLE-FUNCTIONS---------------------------------
	
	public GameObject GetWndGameObject(string wndPrefabName, bool forceNew)
	{
		// The forceNew flag is passed through unchanged; its effect is decided by the manager.
		return cWndManager.Instance.GetWndGameObject(wndPrefabName, forceNew);
	}
	
	public void DiscardWnd(GameObject _wnd)
	{
		cWndManager.Instance.DiscardWnd(_wnd);
	}

	public void DiscardWnd(GameObject _wnd, float _delayTime)
	{
		// Same as the one-argument overload, with the delay handed to the manager.
		cWndManager.Instance.DiscardWnd(_wnd, _delayTime);
	}

    public void DiscardWndTryKeepInMemory(GameObject _wnd)
    {
        cWndManager.Instance.DiscardWndTryKeepInMemory(_wnd);
    }

    public GameObject UIRoot
    {
        get
        {
            // Read from the manager on every access and not cached, so it follows any change to
            // the manager's root.
            return cWndManager.Instance.Root;
        }
    }

    public GameObject UICamera
    {
        get
        {
            
            
            return cWndManager.Instance.UICameraObject;
        }
    }
    public GameObject UIAnchor
    {
        get
        {


            return cWndManager.Instance.UIAnchorObject;
        }
    }

    //------call outside
    public void ReturnParentWnd()
    {
        // Passes this window so the manager knows which window is returning, opening a sub-window
        // or switching.
        cWndManager.Instance.InnerCallReturnParentWnd(this);
    }

    public void OpenSubWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        cWndManager.Instance.InnerCallOpenSubWnd(this, wndModule);
    }

    public void SwitchWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        cWndManager.Instance.InnerCallSwitchWnd(this, wndModule);
    }
}
