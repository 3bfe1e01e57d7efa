/// <summary>
/// Holds the nested GameSenceType enum; GST_GuideFight has value 0.
/// </summary>
public class GS_TypeDefine
{
    public enum GameSenceType
    {
        GST_GuideFight,
    }
}
