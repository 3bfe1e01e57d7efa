/*
 * Per-star record of five attribute growth values and a HeroChipMax count.
 */
using System;

public class HeroStarStruct : ViSealedData
{
    public Int32 HPMaxGrowth;
    public Int32 PhyAttackGrowth;
    public Int32 PhyDefenseGrowth;
    public Int32 MagicAttcakGrowth;
    public Int32 MagicDefenseGrowth;
    public Int32 HeroChipMax;
};
