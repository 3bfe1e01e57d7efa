/// <summary>
/// An item needed for a combine, with how many the player owns and how many it takes.
/// </summary>
public class CombineItemData : ItemDataBase
{
    public int OwnNum;
    public int RequiredNum;
}
