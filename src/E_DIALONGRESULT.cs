/// <summary>
/// Results of a dialog.
/// </summary>
public enum E_DIALONGRESULT
{
	DIALONGRESULT_OK,
}
