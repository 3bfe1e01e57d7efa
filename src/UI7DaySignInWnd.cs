/// <summary>
/// Seven-day sign-in window controller. The sign-in runs on the seven-day target data of the
/// player: it is over once the server sends no targets, and it wants attention while a completed
/// target or a half-price day is waiting. Like the other windows of the main bottom bar's list
/// (UIMainBottomComponent), it opens with the bar, whose back closes it.
/// </summary>
public class UI7DaySignInWnd : ViewController
{
    public UI7DaySignInWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Open();
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    void _OnCloseCallBack()
    {
        GetParent().Back();
    }

    public bool IsCmpSevenDaySign()
    {
        return !ActivityManager.Instance.IsOpenStateForSevenDays();
    }

    public bool IsEnableSevenDaySign()
    {
        return !IsCmpSevenDaySign() && ActivityManager.Instance.CheckSevenDaysXiaohongdian();
    }
}
