/// <summary>
/// 主城中另一名玩家的侠客信息：所属玩家与位置
/// </summary>
public class MSpaceSwordsmanInfo
{
    public ulong PlayerID;
    public ViVector3 Pos;
}
