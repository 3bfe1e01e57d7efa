/// <summary>
/// UI sounds as indices into CommonResourceName.UISoundNames.
/// </summary>
public enum UISoundID
{
    BACK = 24,      // back / close, as the close buttons play it
}
