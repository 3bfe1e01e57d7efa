/// <summary>
/// Nests the venture type enum, whose only value is QIYU_DUAL_MISSION.
/// </summary>
public class QiYuDefine
{
    public enum QIYU_VentureType
    {
        QIYU_DUAL_MISSION,
    }
}
