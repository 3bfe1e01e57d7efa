/// <summary>
/// Constants grouped by the system that reads them.
/// </summary>
public class ConstDefine
{
    /// <summary>
    /// Priorities of UI sounds as SoundManager.PlayUISound takes them; 150 is the priority nearly
    /// every UI sound is played with.
    /// </summary>
    public enum SoundManager_SoundLayer
    {
        FORGE_SUCCESS_1 = 150,
    }
}
