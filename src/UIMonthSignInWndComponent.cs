using UnityEngine;

/// <summary>
/// Panel of the month sign-in window. Its back button calls the close callback the opener set,
/// or goes back to the window that opened it (its parent closes it) when none is set.
/// </summary>
public class UIMonthSignInWndComponent : BaseWinPanel
{
    private UIDelegate.Dele _closeDele;

    public void SetCloseDele(UIDelegate.Dele closeDele)
    {
        _closeDele = closeDele;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        Transform back = transform.Find("BackBtn");
        if (back != null)
        {
            UIEventListener.Get(back.gameObject).onClick = _BackBtnOnClick;
        }
    }

    public void _BackBtnOnClick(GameObject go)
    {
        if (_closeDele != null)
        {
            _closeDele();
        }
        else if (_controller != null)
        {
            _controller.GetParent().Back();
        }
    }
}
