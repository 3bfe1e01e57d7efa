/*
 * Main-window title button: it lights a tip dot while the title window's LastRewardTitleId is
 * nonzero and opens the title window on click. init must run before Show, because Show uses the
 * cached tip.
 */
using UnityEngine;

public class UIMainTitleBtnComponent : MonoBehaviour
{
    private GameObject TipPoint;


    public void init()
    {
        TipPoint = transform.Find("Tip").gameObject;
    }

    public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick = _TitleBtnOnClick;
    }

    public void RemoveEventListener()
    {
    }

    public void Show()
    {
        TipPoint.SetActive(AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId != 0);
    }

    private void addPropertyListener()
    {
    }

    private void removePropertyListener()
    {
    }

    private void _TitleBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TITLE, 1);
    }
}
