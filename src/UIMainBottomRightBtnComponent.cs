using UnityEngine;

/// <summary>
/// Bottom-right button grid of the main window. updateTipView sets the "Tip" marks of the bag
/// ("BeiBaoBtn": an equipment can be composed) and task ("RenWuBtn": a daily task reward waits)
/// buttons; a click on either opens its window, as the chapter window's own bag and task buttons do.
/// </summary>
public class UIMainBottomRightBtnComponent : MonoBehaviour
{
    private GameObject _beiBaoTip;
    private GameObject _renWuTip;

    public void init()
    {
        _beiBaoTip = _FindTip("BeiBaoBtn");
        _renWuTip = _FindTip("RenWuBtn");
        UIEventListener.Get(transform.Find("BeiBaoBtn").gameObject).onClick = _BeiBaoBtnOnClick;
        UIEventListener.Get(transform.Find("RenWuBtn").gameObject).onClick = _RenWuBtnOnClick;
    }

    private void _BeiBaoBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Package, 1);
        AllWndInstance.Instance.PackageInstance.SetData(UIPackageWnd.PackageType.PACKAGE);
    }

    private void _RenWuBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TASK, true)) return;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TASKS_VIEW, 1);
    }

    public void updateTipView()
    {
        if (_beiBaoTip != null)
        {
            _beiBaoTip.SetActive(AllWndInstance.Instance.PackageInstance.EquipComposeEnable());
        }
        if (_renWuTip != null)
        {
            _renWuTip.SetActive(AllWndInstance.Instance.TasksWndInstance.IsDailyTaskCollectable());
        }
    }

    private GameObject _FindTip(string button)
    {
        Transform tip = transform.Find(button + "/Tip");
        return tip != null ? tip.gameObject : null;
    }
}
