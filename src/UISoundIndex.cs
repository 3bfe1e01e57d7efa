/// <summary>
/// UI sounds as indices into CommonResourceName.UISoundNames.
/// </summary>
public enum UISoundIndex
{
    fanhui = 24,    // back, the sound the close buttons play
}
