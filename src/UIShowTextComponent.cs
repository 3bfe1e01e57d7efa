/*
 * Turns a click on the "CenterText" child into a window switch: the show-text window is
 * deactivated, then the create-role-name window is activated.
 */
using UnityEngine;

public class UIShowTextComponent : BaseSubPanelComp
{
    private GameObject collider;

    #region 初始化

    public override void AddReference()
    {
        collider = transform.Find("CenterText").gameObject;

    }

    public override void AddEventListener()
    {
        UIEventListener.Get(collider).onClick = OnBGClick;
    }

    void OnBGClick(GameObject go)
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SHOWTEXT);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEROLENAME);
    }
    #endregion
}
