/// <summary>
/// The rank lists the client asks the server for, as the byte the request carries.
/// </summary>
public static class RankType
{
    public const byte Cornucopia = 1;
}
