/// <summary>
/// Defines robot opponents and their stat records as data-only classes. HeroNode describes one hero
/// in a robot lineup through foreign keys to HeroStruct and SpellStruct3, plus level, rank, star
/// and talent values. RobotStruct and ClientRobotStruct carry the same fields, and each embeds five
/// HeroNode entries. RobotPropertyStruct pairs a define type and level with a HeroPropertyNode of
/// combat stats. The Round classes hold score, level and scale ranges together with RewardStruct
/// foreign keys.
/// </summary>
public class HeroNode
{
    public ViEnum32<RobotDefineType> DefineType;
    public ViForeignKey32<HeroStruct> RobotHero;
    public int HeroLevel;
    public int HeroRank;
    public int HeroStar;
    public int TalentLevel;
    public ViForeignKey32<SpellStruct3> ComposeSkill;
    public int ComposeSkillLevel;
}

public class RobotStruct : ViSealedData
{
    public string RobotName;
    public int RobotLevel;

    public int DropChance;
    public int AppareChance;

    public ViEnum32<RobotType> RobotType;

    private static readonly uint HERO_MAX = 5;
    /// <summary>
    /// Sized from HERO_MAX, which gives five hero entries per robot.
    /// </summary>
    public ViStaticArray<HeroNode> HeroNodeArray = new ViStaticArray<HeroNode>(HERO_MAX);
}

public class ClientRobotStruct : ViSealedData
{
    public string RobotName;
    public int RobotLevel;
    public int DropChance;
    public int AppareChance;
    public ViEnum32<RobotType> RobotType;
    private static readonly uint HERO_MAX = 5;
    /// <summary>
    /// Same layout as RobotStruct, including its own private HERO_MAX of 5. Changing the limit in
    /// one class does not change it in the other.
    /// </summary>
    public ViStaticArray<HeroNode> HeroNodeArray = new ViStaticArray<HeroNode>(HERO_MAX);
}

public class HeroPropertyNode
{
    public int HPMax;
    public int PhyAttack;
    public int PhyDefense;
    public int MagicAttcak;
    public int MagicDefense;
    public int HitRate;
    public int HitDefenseRate;
    public int CriticalRate;
    public int CriticalDefenseRate;
    public int PhyDefenseBroken;
    public int MagicDefenseBroken;

    public int EarthScale;
    public int WindScale;
    public int WaterScale;
    public int FireScale;
    public int EarthDefenseScale;
    public int WindDefenseScale;
    public int WaterDefenseScale;
    public int FireDefenseScale;
    public int PhysicAntiHitScale;
    public int MagicAntiHitScale;
    public int BreakDefense;
    public int HeroFightPower;
}

public class RobotPropertyStruct : ViSealedData
{                
    public ViEnum32<RobotDefineType> DefineType;
    public int RobotLevel;
    /// <summary>
    /// Created together with the record, so HeroProperty is non-null on a new RobotPropertyStruct.
    /// </summary>
    public HeroPropertyNode HeroProperty = new HeroPropertyNode();
}

public class RoundFightStruct : ViSealedData
{
    public int NeedScoreMin;
    public int NeedScoreMax;
    public int FilterScoreRateMin;
    public int FilterScoreRateMax;
    public int FightScaleMin;
    public int FightScaleMax;
    public int LimitLevelMin;
    public int LimitLevelMax;
    /// <summary>
    /// This field and the other reward fields below are foreign keys into RewardStruct records.
    /// </summary>
    public ViForeignKey32<RewardStruct> WeekRewardID;
    public ViEnum32<RobotType> RoundRobotType;
    public int ContiueFailScale;
}

public class RoundTotalWinStruct : ViSealedData
{   
    public ViForeignKey32<RewardStruct> WinRewardID;    
}

public class RoundScreenStruct : ViSealedData
{
    public int AddRoundScore;
    public ViForeignKey32<RewardStruct> RewardID;
    public ViForeignKey32<RewardStruct> DoubleRewardID;
}
