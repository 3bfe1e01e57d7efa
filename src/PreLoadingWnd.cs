/*
 * Lazily created single instance of the preloading window, with static state for its root object
 * and a loading percentage. Activation loads the P_PreLoadingWnd prefab through cWndManager,
 * attaches it and leaves it inactive. Deactivation and destruction both hide and detach the root,
 * hand it back to cWndManager and clear the static references. The private constructor makes code
 * outside the class go through Instance.
 */
using UnityEngine;









public class PreLoadingWnd : iWndInterface
{
    private PreLoadingWnd()
        : base(WndModuleDefine.WNDMODULE.WND_PRELOADING)
    {
    }

    //加载信息窗口GAMEOBJECT
    static GameObject mWndRoot = null;
    //根节点
    static UIPanel mWndRootPanel = null;

    private static readonly string mWndPrefabName = "P_PreLoadingWnd";

    private static PreLoadingWnd _mInstance = null;
    /// <summary>
    /// The Percent setter clamps this into 0 to MaxPercent, but assigning the public field directly
    /// skips the clamp.
    /// </summary>
    public static float mCurrentPercent = 0;
    public static float Percent
    {
        get
        {
            return mCurrentPercent;
        }
        set
        {
            // Example: setting 1200 stores 1000, and setting -5 stores 0.
            mCurrentPercent = Mathf.Clamp(value, 0, MaxPercent);
        }
    }
    public static readonly float MaxPercent = 1000f;

    #region 窗口激活／非激活／销毁回调函数
    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        //窗口激活时的回调函数
        //调用cWndILoader将AssetBundle中的prefab读出实例化为GameObject
        mWndRoot = cWndManager.Instance.GetWndGameObject(PreLoadingWnd.mWndPrefabName, false);
        if (null == mWndRoot)
        {
            //如果获得的GAMEOBJECT为NULL，说明读取prefab失败，则客户端无法获得窗口，直接退出。
            return;
        }
        mWndRootPanel = mWndRoot.GetComponent<UIPanel>();
        cWndManager.Instance.AttachWndRoot(mWndRoot);
        // The root is attached but left inactive.
        if (mWndRoot.activeSelf)
        {
            mWndRoot.SetActive(false);
        }
    }
    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        if (null != mWndRoot)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            mWndRoot.transform.parent = null;
            // Deactivation uses DiscardWnd, while destruction below uses
            // DiscardWndTryKeepInMemory; both clear the statics, so a later activation loads the
            // root again.
            cWndManager.Instance.DiscardWnd(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
        }
    }
    public override void CallbackDestoryWnd()
    {

        //窗口销毁事件的回调函数
        if (null != mWndRoot)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            mWndRoot.transform.parent = null;
            //pWndManager的销毁操作调用统一的WndILoader对象销毁方法销毁
            //为了避免内存的过多占用，销毁窗口时将其卸载。
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
        }
    }
    #endregion

    public static PreLoadingWnd Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new PreLoadingWnd();
            }
            return _mInstance;
        }
    }
}
