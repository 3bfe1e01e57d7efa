/*
 * Defines a friend record: its heroes, store spaces with rewards, talent skills and fury settings.
 * ConditonExNode, a condition type with two integers, is declared here and reused by
 * RestrainLevelStruct. FriendshipStruct sizes its three arrays from private constants and creates
 * its SkillFuryNode in a field initializer. Nested node classes read outer constants such as
 * CHIP_REWARD_MAX; static initialization finishes before any instance initializer runs, so
 * declaring the constants after the nodes is harmless.
 */
using UnityEngine;

public class ConditonExNode
{
	public ViEnum32<ConditonExType> ConditionType;
	public int ConditonParamter1;
	public int ConditonParamter2;
}



public class FriendshipStruct : ViSealedData
{
	public class FriendHeroNode
	{
		/// <summary>
		/// Each friend has up to two heroes, each paired with an action name string.
		/// </summary>
		public ViForeignKey32<HeroStruct> FriendHero;
		public string HeroActionName;
	}

	public class StoreItemNode
	{
		public int ItemID;
		public int ItemCount;
	}

	public class FriendTalentSkillNode
	{
		public string TalentName;
		public string TalentIconName;
		public ViForeignKey32<SpellStruct3> FriendSkill;
		public int UpgradeLevel;
		public string TalentNote;
		public int BaseAngerValue;
		/// <summary>
		/// Three restrain conditions per talent skill; with four skills, one friend holds at most
		/// 12 ConditonExNode entries.
		/// </summary>
		public ViStaticArray<ConditonExNode> RestrainConditonNodeList = new ViStaticArray<ConditonExNode>(SKILL_CONDITION_MAX);
	}

	public class HeoChipNode
	{
		public ViForeignKey32<ItemStruct> ChipID;
		public int ItemCount;
		public int AppareChance;
	}

	public class StoreSpaceNode
	{
		public int NeedLevel;
		public ViForeignKey32<SpaceStruct> StoreSpace;
		public int RewardGouYu;
		/// <summary>
		/// Each store space holds two chip lists of four HeoChipNode entries plus three store
		/// items; four spaces give at most 32 chip entries and 12 store items.
		/// </summary>
		public ViStaticArray<HeoChipNode> HeoChipNodeList1 = new ViStaticArray<HeoChipNode>(CHIP_REWARD_MAX);
        public ViStaticArray<HeoChipNode> HeoChipNodeList2 = new ViStaticArray<HeoChipNode>(CHIP_REWARD_MAX);
        public ViStaticArray<StoreItemNode> StoreItemNodeList = new ViStaticArray<StoreItemNode>(STORE_ITEM_MAX);
	}

	public class SkillFuryNode
	{
		public int InitValue;
		public int MaxValue;
		public int EmitLeft;
		public int AttackAddValue;
		public int KillAddValue;
		public int BeAttackAddValue;
	}

	private static readonly uint FRIEND_HERO_MAX = 2;
	
	private static readonly uint STORE_SPACE_MAX = 4;
	
	private static readonly uint FRIEND_SKILL_MAX = 4;
	
	private static readonly uint CHIP_REWARD_MAX = 4;
	
	private static readonly uint SKILL_CONDITION_MAX = 3;
	
	private static readonly uint STORE_ITEM_MAX = 3;

	public int SkillQility;

	public int GouYuComplexNeed;

	public string FriendIconName;

	public int StoreFightMax;

	public int SkillShowName;

	public ViStaticArray<FriendHeroNode> FriendHeroNodeList = new ViStaticArray<FriendHeroNode>(FRIEND_HERO_MAX);
	
	public ViStaticArray<StoreSpaceNode> StoreSpaceNodeList = new ViStaticArray<StoreSpaceNode>(STORE_SPACE_MAX);
	
	public ViStaticArray<FriendTalentSkillNode> FriendTalentSkillNodeList = new ViStaticArray<FriendTalentSkillNode>(FRIEND_SKILL_MAX);

	/// <summary>
	/// A single SkillFuryNode, not an array: initial, maximum, emit and per-attack, per-kill and
	/// when-attacked add values.
	/// </summary>
	public SkillFuryNode SkillFury = new SkillFuryNode();
}
