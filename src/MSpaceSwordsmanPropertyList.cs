/// <summary>
/// A fixed array of 3 MSpaceSwordsmanProperty records.
/// </summary>
public class MSpaceSwordsmanPropertyList
{
    /// <summary>
    /// Matches the three Element fields; the indexer accepts only indexes 0 to 2.
    /// </summary>
    public const int Count = 3;

    public MSpaceSwordsmanProperty Element0 = new MSpaceSwordsmanProperty();
    public MSpaceSwordsmanProperty Element1 = new MSpaceSwordsmanProperty();
    public MSpaceSwordsmanProperty Element2 = new MSpaceSwordsmanProperty();

    /// <summary>
    /// Read-only indexer: it returns the stored object, so changes made through it change the
    /// element itself, and replacing an element has to go through the fields.
    /// </summary>
    public MSpaceSwordsmanProperty this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                case 2: return Element2;
                // Any index other than 0, 1 or 2, for example -1 or 3, throws
                // IndexOutOfRangeException.
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
