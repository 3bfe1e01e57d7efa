/*
 * Plain two-field record; FactionTechPropertyList holds four of them.
 */
using System;

public class FactionTechProperty
{
    public Int32 TechExp;
    public Int32 TechLevel;
}
