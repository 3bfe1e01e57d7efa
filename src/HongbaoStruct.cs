/// <summary>
/// Sealed data record of a HongbaoType value plus integer condition, level limit, item, count and
/// notice fields.
/// </summary>
public class HongbaoStruct : ViSealedData
{
    
    public ViEnum32<HongbaoType> m_HongbaoType;
    public int m_Condition;
    public int m_LevelLimit;
    public int m_ItemID;
    public int m_ItemCount;
    public int m_HongbaoCount;
    public int m_NoticeID;
}
