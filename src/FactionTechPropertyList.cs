/// <summary>
/// A fixed array of 4 FactionTechProperty records.
/// </summary>
public class FactionTechPropertyList
{
    /// <summary>
    /// Must equal the four ElementN fields, the indexer's cases and the four calls in
    /// FactionTechPropertyListSerializer.
    /// </summary>
    public const int Count = 4;

    public FactionTechProperty Element0 = new FactionTechProperty();
    public FactionTechProperty Element1 = new FactionTechProperty();
    public FactionTechProperty Element2 = new FactionTechProperty();
    public FactionTechProperty Element3 = new FactionTechProperty();

    /// <summary>
    /// Get-only: indices 0 to 3 return the field with the same number, so elements can be modified
    /// through it but not replaced.
    /// </summary>
    public FactionTechProperty this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                case 2: return Element2;
                case 3: return Element3;
                // Any other index, such as 4 or -1, throws.
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
