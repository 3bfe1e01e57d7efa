/// <summary>
/// Sounds shared by the windows, as indices into CommonResourceName.UISoundNames.
/// </summary>
public class UIBaseWnd
{
    public enum CommonSoundName
    {
        CSN_CHOUKA_REWARD = 26,     // a drawn card turns over
        CSN_CHOUKA = 39,            // the draw-card screen opens
    }
}
