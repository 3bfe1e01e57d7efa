/*
 * NPC template record plus GetSpellList, which gathers the spell keys of one NPC template. It
 * looks the template up by id in ViSealedDB<NPCStruct> and takes the common spell first. It then
 * resolves the NPCActions key and walks its actions, spell groups and group entries in order,
 * collecting each non-zero SpellStruct2 key.
 */
using System.Collections.Generic;

public class NPCStruct : ViSealedData
{
    public int    Level;
    public ViEnum32<Faction>    Faction;
    public ViEnum32<NPCFunctionType> Function;
    public int Gender;    
    public int Occupation;
    public NPCAttributeStruct Attribute;
    public NPCBattleStruct Battle;
    public NPCFleeStruct Flee;
    public ViForeignKey32<SpellStruct2> CommonSpellStruct;//普通技能2
    public ViEnum32<NPCOwnType> OwnType;
    public int LiveStandardDuration;//生存标准期限
    public int BodyScale;//体形
    public int Reserve1;


    public ViForeignKey32<NPCActions> NPCActions;
    public ViForeignKey32<SpellStruct2> BornSpellStruct;
    public ViForeignKey32<NPCLevelStruct> LevelSet;
    public string prefab;
    public string Icon;
    public int ControlLevel;//控制等级

    public ViValueRange AttackRange;//攻击范围
    public ViForeignKey32<ActionStruct> Actions;

    public string BeHittedEffectPrefab;
    public int BeHittedEffectSpan;
    public int m_iReserve3;

    public NPCAIStruct AI = new NPCAIStruct();
    public ViStaticArray<ViMiscInt32> MiscValue = new ViStaticArray<ViMiscInt32>(MISC_VALUE_MAX);

    public HeavyHitEffectStruct HeavyHitEffect = new HeavyHitEffectStruct();

    /// <summary>
    /// Has no access modifier, so it is private to NPCStruct.
    /// </summary>
    NPCLootStruct Loot = new NPCLootStruct();
    public static readonly uint MAP_POS_CNT = 4;
    public static readonly uint ACTION_CNT = 10;
    /// <summary>
    /// Static readonly, so it is already set when MiscValue builds its ten slots.
    /// </summary>
    private static readonly uint MISC_VALUE_MAX = 10;

    /// <summary>
    /// Returns an empty list for an unknown id. If the actions key resolves to null, it returns
    /// just the common spell, when one is set. Otherwise the common spell comes first, followed by
    /// entries in action, group and slot order. Duplicate ids are kept.
    /// </summary>
    public static List<uint> GetSpellList(uint NpcTemplateId)
    {
        List<uint> ret = new List<uint>();

        NPCStruct npcData = ViSealedDB<NPCStruct>.GetData(NpcTemplateId);
        if (npcData == null)
        {
            return ret;
        }

        // A key value of 0 counts as empty and is skipped; the same test filters the group entries
        // below.
        if (npcData.CommonSpellStruct != 0)
        {
            ret.Add(npcData.CommonSpellStruct);
        }

        // An implicit conversion resolves the key to an NPCActions record, and a null result ends
        // the walk.
        NPCActions npcActions = npcData.NPCActions;
        if (npcActions == null)
        {
            return ret;
        }

        // The bound 5 equals NPCActions.ACTION_CNT, not this class's ACTION_CNT of 10.
        for (int i = 0; i < 5; ++i)
        {
            NPCActionStruct2 npcActionStruct = npcActions.Actions[i];
            if (npcActionStruct == null)
            {
                continue;
            }
            for (int j = 0; j < NPCActionStruct2.MAX_SPELL_CNT; ++j)
            {
                NPCUseSpellStruct2 npcUseSpellStruct = npcActionStruct.UseSpellData[j];
                if (npcUseSpellStruct == null)
                {
                    continue;
                }
                for (int k = 0; k < NPCUseSpellStruct2.MAX_SPELL_TEAM_CNT; ++k)
                {
                    if (npcUseSpellStruct.UseTeamSpellData[k].Spell != 0)
                    {
                        ret.Add(npcUseSpellStruct.UseTeamSpellData[k].Spell);
                    }
                }
            }
        }

        return ret;
    }

    public struct SpacePosKey
    {
        public ViForeignKey32<SpacePositionStruct> SpacePos;
    }
}
