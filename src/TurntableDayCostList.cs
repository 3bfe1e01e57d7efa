/// <summary>
/// The turntable's daily spend tiers, a fixed number of slots (Count).
/// </summary>
public class TurntableDayCostList
{
    /// <summary>
    /// Must equal the number of Element fields and indexer cases, which is two here.
    /// </summary>
    public const int Count = 2;

    public TurntableDayCostNode Element0 = new TurntableDayCostNode();
    public TurntableDayCostNode Element1 = new TurntableDayCostNode();

    /// <summary>
    /// Index 0 maps to Element0 and 1 to Element1; any other index, including negative values or
    /// Count, throws IndexOutOfRangeException. The setter stores the given reference, null
    /// included.
    /// </summary>
    public TurntableDayCostNode this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                default: throw new System.IndexOutOfRangeException();
            }
        }
        set
        {
            switch (index)
            {
                case 0: Element0 = value; break;
                case 1: Element1 = value; break;
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
