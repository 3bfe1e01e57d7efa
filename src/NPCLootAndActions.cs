/*
 * NPC loot and action data stored as nested fixed-size arrays. NPCActions holds five
 * NPCActionStruct2 actions, each with ten NPCUseSpellStruct2 spell groups. Each group holds four
 * NPCUseSpell entries, each with a SpellStruct2 key and a next-action time. NPCStruct.GetSpellList
 * walks this nesting, and NPCLootStruct adds experience and a LootStruct key.
 */
using System;
using System.Xml.Schema;
using System.Runtime.Serialization.Formatters.Binary;


public class NPCLootStruct
{
    public Int32 Exp;
    public Int32 Reserve_2;
    public Int32 Reserve_3;
    public Int32 Reserve_4;
    public Int32 Reserve_5;
    public Int32 Reserve_6;

    public ViForeignKey32<LootStruct> Loots = new ViForeignKey32<LootStruct>();
};

//NPC使用技能
public class NPCUseSpell
{
    public ViForeignKey32<SpellStruct2> Spell = new ViForeignKey32<SpellStruct2>();
    public Int32 NextActionTime;
    public Int32 Reserve1;
};
//一批技能
public class NPCUseSpellStruct2
{
    public static readonly UInt32 MAX_SPELL_TEAM_CNT = 4;
    public ViStaticArray<NPCUseSpell> UseTeamSpellData = new ViStaticArray<NPCUseSpell>(MAX_SPELL_TEAM_CNT);
    public Int32 TeamSpellCDTime;
    public Int32 MaxUseCount;
    private Int32 Reserve1;
    private Int32 Reserve2;
    private Int32 Reserve3;
    private Int32 Reserve4;
    private Int32 Reserve5;
    private Int32 Reserve6;
};
//NPC行为描述
public class NPCActionStruct2
{
    public static readonly UInt32 MAX_SPELL_CNT = 10;

    public ViStaticArray<NPCUseSpellStruct2> UseSpellData = new ViStaticArray<NPCUseSpellStruct2>(MAX_SPELL_CNT);
    public ViValueRange HPPerc;
    public Int32 DefaultActionTime;
    public Int32 Reserve_8;
    public Int32 Reserve_9;
};

public class NPCActions : ViSealedData
{
    public static readonly UInt32 ACTION_CNT = 5;
    /// <summary>
    /// With ten groups per action and four spells per group, one record has room for 5 × 10 × 4 =
    /// 200 spells.
    /// </summary>
    public ViStaticArray<NPCActionStruct2> Actions = new ViStaticArray<NPCActionStruct2>(ACTION_CNT);
}
