/// <summary>
/// A fixed array of 8 received elements; each element is a child node in index order.
/// </summary>
public class ReceiveDataServantEquipList : ViReceiveDataNode
{
    public const int Count = 8;

    public ReceiveDataServantEquip Element0;
    public ReceiveDataServantEquip Element1;
    public ReceiveDataServantEquip Element2;
    public ReceiveDataServantEquip Element3;
    public ReceiveDataServantEquip Element4;
    public ReceiveDataServantEquip Element5;
    public ReceiveDataServantEquip Element6;
    public ReceiveDataServantEquip Element7;

    public ReceiveDataServantEquip this[int index]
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
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// A plain copy of the slots' current values.
    /// </summary>
    public static implicit operator ServantEquipList(ReceiveDataServantEquipList node)
    {
        ServantEquipList value = new ServantEquipList();
        for (int i = 0; i < Count; ++i)
        {
            value[i] = node[i];
        }
        return value;
    }
}
