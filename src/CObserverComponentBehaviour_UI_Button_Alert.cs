/// <summary>
/// The alert window's button layouts, as the number of buttons it shows.
/// </summary>
public class CObserverComponentBehaviour_UI_Button_Alert
{
	public static class AlertType
	{
		// Confirm and cancel.
		public const int SELECT = 2;
	}
}
