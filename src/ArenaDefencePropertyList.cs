/// <summary>
/// A fixed array of 3 ArenaDefenceProperty records.
/// </summary>
public class ArenaDefencePropertyList
{
    /// <summary>
    /// Fixed at three; the indexer accepts only 0, 1 and 2.
    /// </summary>
    public const int Count = 3;

    public ArenaDefenceProperty Element0 = new ArenaDefenceProperty();
    public ArenaDefenceProperty Element1 = new ArenaDefenceProperty();
    public ArenaDefenceProperty Element2 = new ArenaDefenceProperty();

    /// <summary>
    /// Read-only indexer mapping 0 to 2 onto the element fields; replacing an element means
    /// assigning the field itself.
    /// </summary>
    public ArenaDefenceProperty this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                case 2: return Element2;
                // Any other index, such as 3 or -1, throws IndexOutOfRangeException.
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
