/*
 * Defines a playable occupation: its type and up to ten spells, each a SpellStruct3 key with a
 * needed level. It also holds weapon ResourceStruct and PlayerConfigStruct keys, reserves, a
 * level-up item key, up to eight star-up segment counts and three ArtiFact integers.
 * StarUpRequirements holds the star array and is embedded as ReqSegmentsQuatity.
 */
using UnityEngine;

public class StarUpRequirements
{
    private static readonly uint MAX_STAR = 8;
    public ViStaticArray<int> StarUpNeedSegments = new ViStaticArray<int>(MAX_STAR);
}

public class OccupationStruct : ViSealedData
{
	public ViEnum32<OccupationType> m_occupationType;

    public class ActiveSkillNodeList
    {
        /// <summary>
        /// Reads the outer MAX_SPELL_NUM (10), which is already set when SpellConfig is
        /// constructed.
        /// </summary>
        public ViStaticArray<SpellItemNode> SpellItemNodes = new ViStaticArray<SpellItemNode>(MAX_SPELL_NUM);
    }

    public struct SpellItemNode
    {
        public ViForeignKey32<SpellStruct3> SpellId;
        public int NeedLevel;
    }

    private static readonly uint MAX_SPELL_NUM = 10;
    public ActiveSkillNodeList SpellConfig = new ActiveSkillNodeList();

    public ViForeignKey32<ResourceStruct> m_weapon = new ViForeignKey32<ResourceStruct>();

    public ViForeignKey32<PlayerConfigStruct> m_PlayerConfig = new ViForeignKey32<PlayerConfigStruct>();
    
    public string m_Reserve1;
    public int m_iReserve2;
    public int m_iReserve3;

    public ViForeignKey32<ItemStruct> LevelUpReqSegments;
    public StarUpRequirements ReqSegmentsQuatity = new StarUpRequirements();
    /// <summary>
    /// Sized by the literal 3 rather than a named constant.
    /// </summary>
    public ViStaticArray<int> ArtiFact = new ViStaticArray<int>(3);
   
}
