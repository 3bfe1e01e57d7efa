/// <summary>
/// Bottom-and-top center window types; only the activity-contain window is listed.
/// </summary>
public enum UnitBottomAndtopCenterWndType
{
    BottomAndtopWndType_ActivityContainWnd,
}
