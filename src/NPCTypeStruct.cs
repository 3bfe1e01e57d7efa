/*
 * NPC type record holding an NPCType value and two animation name strings.
 */
using System.Xml.Schema;
using System.Runtime.Serialization.Formatters.Binary;

//NPC类型

public class NPCTypeStruct : ViSealedData
{
    /// <summary>
    /// Values 1 to 21 are explicit; ESCORT and ESCORT_VEHICLE follow implicitly as 22 and 23,
    /// then the lobby's dynamically loaded kinds (USER to PLAY_DRAMA) as 24 to 35.
    /// </summary>
    public enum NPCType
    {
        /// <summary>
        /// Values start at 1, so no member has the value 0, which is the default of any enum.
        /// </summary>
        NPC_TYPE_MINE = 1,
        NPC_TYPE_SHOP = 2,
        NPC_TYPE_BUFF = 3,
        NPC_TYPE_ADVENTURE = 4,
        NPC_TYPE_MANAGER = 5,
        NPC_TYPE_WENQUXING = 6,
        NPC_TYPE_Collect = 7,
        NPC_TYPE_JIANHU_SIGN = 8,
        NPC_TYPE_ROUNDFIGHT = 9,
        NPC_TYPE_WUDAOHUIFIGHT = 10,
        NPC_TYPE_TALK = 11,
        NPC_TYPE_JUDIAN_CHECK = 12,
        NPC_TYPE_DUAL = 13,
        NPC_TYPE_GOLD_BOX = 14,
        NPC_TYPE_GOLD_BOX_MASTER = 15,
        NPC_TYPE_FIGHT_BOSS = 16,
        NPC_TYPE_WORLD_BOSS = 17,
        NPC_TYPE_FACTION = 18,
        NPC_TYPE_WUMENGMENGDA = 19,
        NPC_TYPE_WULIN_MASTER_DIALOG = 20,
        NPC_TYPE_CHALLENGE_XIAKE = 21,
        /// <summary>
        /// Implicit values continue from the member before. Inserting or reordering any member from
        /// here down changes the number of every later member, and with it what stored values mean.
        /// </summary>
        NPC_TYPE_ESCORT,      //押镖
        NPC_TYPE_ESCORT_VEHICLE, //镖车
        NPC_TYPE_USER,
        NPC_TYPE_GUIDE,
        NPC_TYPE_PENDANT,
        NPC_TYPE_TREE,
        NPC_TYPE_BATTLE_SENIOR,
        NPC_TYPE_BATTLE,
        NPC_TYPE_OBSTACLE,
        NPC_TYPE_TIDE,
        NPC_TYPE_TOUR,
        NPC_TYPE_BURIAL,
        NPC_TYPE_DELIVER,
        /// <summary>
        /// PLAY_DRAMA = 35 is the largest value, so a member added after it takes 36 without
        /// shifting the others.
        /// </summary>
        NPC_TYPE_PLAY_DRAMA,
    }
    public ViEnum32<NPCType> NPCTypeID;
    public string JiangHuNormalAnim;
    public string JiangHuSpecialAnim;
};
