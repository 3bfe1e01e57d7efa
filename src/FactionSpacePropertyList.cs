/// <summary>
/// A fixed array of 3 FactionSpaceProperty records.
/// </summary>
public class FactionSpacePropertyList
{
    /// <summary>
    /// Must match the ElementN fields, the indexer cases and the calls in the serializer.
    /// </summary>
    public const int Count = 3;

    public FactionSpaceProperty Element0 = new FactionSpaceProperty();
    public FactionSpaceProperty Element1 = new FactionSpaceProperty();
    public FactionSpaceProperty Element2 = new FactionSpaceProperty();

    /// <summary>
    /// Get-only: indices 0 to 2 map to the fields, and any other index, such as 3 or -1, throws
    /// IndexOutOfRangeException.
    /// </summary>
    public FactionSpaceProperty this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                case 2: return Element2;
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
