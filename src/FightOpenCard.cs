/// <summary>
/// Holds fields only: an item, its count, and drop and lost chances for a space type.
/// </summary>
public class FightOpenCard : ViSealedData
{
    public ViEnum32<SpaceType> SpaceType;
    public ViEnum32<GameItemType> ItemType;
    public int ItemID;
    public int ItemCount;
    public int DropChance;
    public int LostChance;
}
