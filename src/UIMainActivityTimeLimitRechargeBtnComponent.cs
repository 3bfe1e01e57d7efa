using UnityEngine;

/// <summary>
/// Put on the level-limited gift button of the main and chapter windows: a click opens the
/// time-limited level gift window.
/// </summary>
public class UIMainActivityTimeLimitRechargeBtnComponent : MonoBehaviour
{
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnClickOpenTimeLimitGift;
    }

    void OnClickOpenTimeLimitGift(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT);
    }
}
