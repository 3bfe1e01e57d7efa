/// <summary>
/// The rank lists the client asks the server for, as the byte the request carries.
/// </summary>
public static class RankType
{
    public const byte Cornucopia = 18; // numbered after UIRankWnd.GameRankTypeEnum's kinds (1 is the level rank)
}
