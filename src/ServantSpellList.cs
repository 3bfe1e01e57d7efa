/*
 * Stores four Int32 skill values in named fields and exposes them by index, so callers can loop
 * from 0 up to Count.
 */
using System;

/// <summary>
/// A servant's skill levels, one slot a skill (LocalPlayerControler.GetServantSpellContainerSize,
/// four); 0 for a skill not learnt.
/// </summary>
public class ServantSpellList
{
    public const int Count = 4;

    public Int32 Element0;
    public Int32 Element1;
    public Int32 Element2;
    public Int32 Element3;

    /// <summary>
    /// Index 0 to 3 maps to Element0 to Element3. Any other index, such as 4 or -1, throws
    /// IndexOutOfRangeException on both get and set.
    /// </summary>
    public Int32 this[int index]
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
        set
        {
            switch (index)
            {
                case 0: Element0 = value; break;
                case 1: Element1 = value; break;
                case 2: Element2 = value; break;
                case 3: Element3 = value; break;
                default: throw new System.IndexOutOfRangeException();
            }
        }
    }
}
