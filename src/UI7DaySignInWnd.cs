/// <summary>
/// Seven-day sign-in window controller. The sign-in runs on the seven-day target data of the
/// player: it is over once the server sends no targets, and it wants attention while a completed
/// target or a half-price day is waiting.
/// </summary>
public class UI7DaySignInWnd : ViewController
{
    public UI7DaySignInWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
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
