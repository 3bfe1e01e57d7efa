public enum RankType : byte
{
    Cornucopia,
}
