/// <summary>
/// The button an alert box was closed with.
/// </summary>
public enum AlertAction
{
	Sure_Action,
}
