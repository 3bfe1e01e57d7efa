/// <summary>
/// A fixed array of 4 received elements; each element is a child node in index order.
/// </summary>
public class ReceiveDataRewardItemsList : ViReceiveDataNode
{
    public int Count { get { return 4; } }

    public ReceiveDataRewardItems Element0;
    public ReceiveDataRewardItems Element1;
    public ReceiveDataRewardItems Element2;
    public ReceiveDataRewardItems Element3;

    public ReceiveDataRewardItems this[int index]
    {
        get
        {
            switch (index)
            {
                case 0: return Element0;
                case 1: return Element1;
                case 2: return Element2;
                case 3: return Element3;
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
