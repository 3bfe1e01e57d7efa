using System;

/// <summary>
/// A hero's skill cooldowns in a team martial contest, one slot a skill (in ten-thousandths of a
/// second), as many as ReceiveDataSkillCDList.Count.
/// </summary>
public class SkillCDList
{
    public Int32 Element0;
    public Int32 Element1;
    public Int32 Element2;

    public Int32 this[int index]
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
        set
        {
            switch (index)
            {
                case 0: Element0 = value; break;
                case 1: Element1 = value; break;
                case 2: Element2 = value; break;
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
