public enum RankType
{
    Cornucopia,
}
