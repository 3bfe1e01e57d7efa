/// <summary>
/// Quest definition row holding start and end NPC keys, a content type, previous and next quest
/// keys, text strings and a mask. Fixed-size arrays hold misc values, NPC and player dialog lines,
/// and reward items. The nested classes group dialog and reward data, and Reward is created with
/// the quest.
/// </summary>
public class QuestStruct : ViSealedData
{
    public const int MISC_VALUE_MAX = 5;
    public const int DIALOG_VALUE_MAX = 3;
    //奖励物品上限
    public const int REWARD_ITEM_MAX = 3;

    public class NPCQuestDialog
    {
        public string NpcTalk;
        public string PlayerTalk;
    };

    public class QuestRewardItem
    {
        //奖励物品
        public ViForeignKey32<ItemStruct> RewardItem;
        public int rewardItemCount;
    }

    public class QuestReward
    {
        //普通奖励
        public int RewardJinBi;
        public int RewardExp;
        public int RewardExp1;
        public int RewardExp2;
        public int RewardExp3;
        public int RewardExp4;

        public ViForeignKey32<SpaceStruct> OpenSpace;

        /// <summary>
        /// Sized by REWARD_ITEM_MAX, so each quest reward has three item slots.
        /// </summary>
        public ViStaticArray<QuestRewardItem> RewardItems = new ViStaticArray<QuestRewardItem>(REWARD_ITEM_MAX);
    };

    //任务表定义
    public ViForeignKey32<MonsterBasic> StartNpc;
    public ViForeignKey32<MonsterBasic> EndNpc;
    public ViEnum32<QuestContentType> Type;
    /// <summary>
    /// PreQuest and NextQuest point back into this same table, which lets quests link into a chain.
    /// </summary>
    public ViForeignKey32<QuestStruct> PreQuest;
    public ViForeignKey32<QuestStruct> NextQuest;

    //奖励神魔等级上限
    public int CompleteLevel;
    public int GuideID;
    public int Count;

    public ViForeignKey32<SpaceStruct> TargetSpace;

    public string CompleteText;
    public string ReceiveText;
    public string CommitText;
    public string DetailText;

    public ViMask32<QuestMask> Mask;

    /// <summary>
    /// Sized by the constants above: five misc slots here and three dialog entries below.
    /// </summary>
    public ViStaticArray<ViMiscInt32> MiscValue = new ViStaticArray<ViMiscInt32>(MISC_VALUE_MAX);


    public ViStaticArray<NPCQuestDialog> Dialog = new ViStaticArray<NPCQuestDialog>(DIALOG_VALUE_MAX);
     
    /// <summary>
    /// Created with the quest, so Reward and its RewardItems array start non-null.
    /// </summary>
    public QuestReward Reward = new QuestReward();
};
