/// <summary>
/// The button an alert box was closed with.
/// </summary>
public enum AlertAction
{
	Sure_Action = UIAlertWndCompoent.BUTTON_CONFIRM, // the alert reports its OK button so
}
