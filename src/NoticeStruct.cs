/// <summary>
/// Notice row holding a NoticeType, a priority and two generic integer parameters.
/// </summary>
public class NoticeStruct : ViSealedData
{
    public ViEnum32<NoticeType> kNoticeType;
    public int		PriorityLevel;
    public int		Paramter1;
	public int		Paramter2;
}
