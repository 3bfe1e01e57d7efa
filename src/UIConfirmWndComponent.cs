/// <summary>
/// Answers of the confirm (alert) window as its callbacks receive them: 1 is the OK button.
/// </summary>
public class UIConfirmWndComponent
{
    public static class ConfirmAction
    {
        public const int ActionOk = 1;
    }
}
