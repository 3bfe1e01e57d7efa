using UnityEngine;

/// <summary>
/// Bottom-right button grid of the main window. updateTipView sets the "Tip" marks of the bag
/// ("BeiBaoBtn": an equipment can be composed) and task ("RenWuBtn": a daily task reward waits)
/// buttons.
/// </summary>
public class UIMainBottomRightBtnComponent : MonoBehaviour
{
    private GameObject _beiBaoTip;
    private GameObject _renWuTip;

    public void init()
    {
        _beiBaoTip = _FindTip("BeiBaoBtn");
        _renWuTip = _FindTip("RenWuBtn");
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
