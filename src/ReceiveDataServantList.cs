/// <summary>
/// A fixed array of 5 received elements; each element is a child node in index order.
/// </summary>
public class ReceiveDataServantList : ViReceiveDataNode
{
    public const int Count = 5;

    public ViReceiveDataUInt32 Element0;
    public ViReceiveDataUInt32 Element1;
    public ViReceiveDataUInt32 Element2;
    public ViReceiveDataUInt32 Element3;
    public ViReceiveDataUInt32 Element4;

    public ViReceiveDataUInt32 this[int index]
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
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
