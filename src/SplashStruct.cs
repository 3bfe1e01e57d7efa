/// <summary>
/// Holds one floating text line, its chapter, and the delay before the next line.
/// </summary>
public class SplashStruct : ViSealedData
{
    public int ChapterID;       //对应地图与角色数据表格的ID
    public string SplashText;   //飘字文本
    public int PeriodDelay;     //下一条语句的时间
}
