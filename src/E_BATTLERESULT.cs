/// <summary>
/// Results of a battle.
/// </summary>
public enum E_BATTLERESULT
{
	BATTLERESULT_WIN,
}
