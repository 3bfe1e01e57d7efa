/// <summary>
/// A fixed array of 3 received skill cooldowns; each element is a child node in index order.
/// </summary>
public class ReceiveDataSkillCDList : ViReceiveDataNode
{
    public const int Count = 3;

    public ViReceiveDataInt32 Element0;
    public ViReceiveDataInt32 Element1;
    public ViReceiveDataInt32 Element2;

    public ViReceiveDataInt32 this[int index]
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

    /// <summary>
    /// A plain copy of the slots' current values.
    /// </summary>
    public static implicit operator SkillCDList(ReceiveDataSkillCDList node)
    {
        SkillCDList value = new SkillCDList();
        for (int i = 0; i < Count; ++i)
        {
            value[i] = node[i];
        }
        return value;
    }
}
