/*
 * Shows a gold amount in a panel and reports clicks on its background to a callback supplied by
 * the owner. AddReference must run before AddEventListener, because the listener is attached to
 * the background object found there.
 */
using UnityEngine;

public class BaoXiangRewardInfoComponent : BaseWinPanel
{
    UILabel _goldLabel;
    GameObject _closeBtn;
    private UIDelegate.Dele _closeDele;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _goldLabel = transform.Find("Gold").GetComponent<UILabel>();
        _closeBtn = transform.Find("Background").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetGoldLabel(int gold)
    {
        _goldLabel.text = gold.ToString();
    }

    /// <summary>
    /// If SetDele has not supplied a callback, a click on the background does nothing.
    /// </summary>
    private void _CloseBtnOnClick(GameObject go)
    {
        if (_closeDele != null)
            _closeDele();
    }

    public void SetDele(UIDelegate.Dele closeDele)
    {
        _closeDele = closeDele;
    }
}
