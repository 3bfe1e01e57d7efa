/// <summary>
/// The steps of one asynchronous load.
/// </summary>
public enum AsynLoadState
{
	WAITING,
	PROCESSING,
	REQUESTCANCELED,
	CANCELED,
	ISDONE,
}
