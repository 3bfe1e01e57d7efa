/*
 * Holds two numbers and a SkillCDList that starts as a new instance.
 */
using System;
using System.Collections.Generic;

public class WudaoHeroProperty
{
    public UInt32 HeroID;
    public Int32 LeftHP;
    public SkillCDList WudaoHeroSkillCDList = new SkillCDList();
}
