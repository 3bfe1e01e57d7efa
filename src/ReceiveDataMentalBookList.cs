/// <summary>
/// A fixed array of 8 received elements; each element is a child node in index order.
/// </summary>
public class ReceiveDataMentalBookList : ViReceiveDataNode
{
    /// <summary>
    /// Must equal the number of Element fields and indexer cases; the servant conversion loops
    /// exactly this many times.
    /// </summary>
    public const int Count = 8;

    public ReceiveDataServantMental Element0;
    public ReceiveDataServantMental Element1;
    public ReceiveDataServantMental Element2;
    public ReceiveDataServantMental Element3;
    public ReceiveDataServantMental Element4;
    public ReceiveDataServantMental Element5;
    public ReceiveDataServantMental Element6;
    public ReceiveDataServantMental Element7;

    /// <summary>
    /// Maps an index to its field: index 3 returns Element3, while 8 or -1 fall through to the
    /// exception.
    /// </summary>
    public ReceiveDataServantMental this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                case 2: return Element2;
                case 3: return Element3;
                case 4: return Element4;
                case 5: return Element5;
                case 6: return Element6;
                case 7: return Element7;
                // Any index outside 0 to 7 throws rather than returning null.
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
