/*
 * Drives one row of the arena top-rank reward list. SetData shows the rank title and one of three
 * claim states: claimed, claimable or not reached. It also fills the reward item icons and picks a
 * background from the reward's Note string. OnCollectReward attaches a listener to the
 * claimed-reward list and asks the server to claim. When that list changes, the callback re-runs
 * SetData and plays the claimed tween if the row had been claimable. It then tells the parent
 * reward component to refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class PvpRewardInfo : MonoBehaviour
{
    [SerializeField]
    [Header("奖励排名")]
    private UILabel RankLabel;
    [SerializeField]
    [Header("奖励图标位置")]
    private Transform[] ItemHeadTrans;
    /// <summary>
    /// One head per ItemHeadTrans slot, built once in Awake. SetData only toggles and refills them,
    /// so slot i always shows reward node i.
    /// </summary>
    private List<UICommonItemHeadComponent> ItemHeads;
    [Header("背景图")]
    [SerializeField]
    private Background background;
    [Header("未达成按钮")]
    [SerializeField]
    private GameObject NoRewardButton;
    [SerializeField]
    [Header("领奖按钮")]
    private GameObject RewardButton;
    [Header("已领取")]
    [SerializeField]
    private GameObject RewardedLabel;

    UIPvpRewardComponent rewardComp;
    /// <summary>
    /// Kept so that the callback can re-run SetData with the same panel.
    /// </summary>
    UIDragPanelOptimise dragPanel;

    private ArenaTopRewardStruct rewardInfo;

    /// <summary>
    /// Attached in OnCollectReward and ended in its callback.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _TopRewardListCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private void Awake()
    {
        rewardComp = GetComponentInParent<UIPvpRewardComponent>();
        ItemHeads = new List<UICommonItemHeadComponent>();
        foreach (var item in ItemHeadTrans)
        {
            ItemHeads.Add(UICommonItemHeadComponent.CreateItemGameObject(item).GetComponent<UICommonItemHeadComponent>());
        }
    }

    public void SetData(ArenaTopRewardStruct _rewardInfo, UIDragPanelOptimise dragPanel)
    {
        this.dragPanel = dragPanel;
        rewardInfo = _rewardInfo;

        // The title is text 1594 formatted with the reward ID, or text 663 for ID 1. The text of
        // entry 103890 is then removed from it.
        string rank = string.Format(ActivityHelper.GetStrFromUITextStruct(1594),   //排名{0}
            rewardInfo.ID
            );
        if (rewardInfo.ID == 1)
        {
            rank = ActivityHelper.GetStrFromUITextStruct(663);//冠军
        }

        RankLabel.text = rank.Replace(
            ViSealedDB<UITextStruct>.GetData(103890).Name , "");         //替换&，几位平的

        var infoDict = Player.LocalPlayer.Property.ArenaTopReawardList.Array;
        bool isGet = false;  //判断是否领取过
        // The reward counts as claimed when the claimed list holds a key equal to this reward's
        // ID.
        foreach (var info in Player.LocalPlayer.Property.ArenaTopReawardList.Array)
        {
            if (info.Key.Value == rewardInfo.ID)
            {
                isGet = true;
                break;
            }
        }
        // A smaller rank number is better. Best rank 3 can claim reward 5, but best rank 8 cannot.
        bool canGet = Player.LocalPlayer.Property.ArenaBestRank <= rewardInfo.ID; //判断是否能领取

        // The three labels never show together: claimed takes priority, then claimable, then not
        // reached.
        RewardedLabel.SetActive(isGet);

        RewardButton.SetActive(!isGet && canGet);
        NoRewardButton.SetActive(!isGet && !canGet);

        RewardStruct reward = ViSealedDB<RewardStruct>.Data((int)rewardInfo.RewardID);
        // A missing reward row returns before the icons, background and title colour are touched,
        // so they keep their earlier state.
        if (reward == null)
            return;

        foreach (var item in ItemHeads)
        {
            item.gameObject.SetActive(false);
        }

        // Fills up to the smaller of the slot count and the node count. An invalid node leaves its
        // slot hidden instead of moving later items left.
        for (int i = 0; i < ItemHeadTrans.Length && i < reward.RewardNodeList.Length; i++)
        {
            var thing = reward.RewardNodeList[i];
            if (thing.ItemType.Value == 0 || thing.ItemCount <= 0)  //item无效
                continue;

            ItemHeads[i].gameObject.SetActive(true);
            UICommonItemHeadComponent item = ItemHeads[i].GetComponent<UICommonItemHeadComponent>();        //icon的显示和设置
            // The drag relay is added only once per head and points at the panel given on the
            // first setup.
            if (!ItemHeads[i].GetComponent<UIDragPanelOptimiseContent>())
            {
                UIDragPanelOptimiseContent content = ItemHeads[i].gameObject.AddComponent<UIDragPanelOptimiseContent>();//拖拽穿透
                content.uiDragPanelOptimise = this.dragPanel;
            }
            item.SetEnableTips(true);

            item.SetEnableTips(true);
            item.SetData((GameItemType)thing.ItemType.Value, thing.ItemID, true, -1, thing.ItemCount);

        }

        // Background and title colour are keyed on Note, not on ID. Afterwards both separator
        // sprites are disabled on their components, so neither divider draws, whichever one
        // SetRank activated.
        background.SetRank(rewardInfo.Note);

        titleColorSystle(rewardInfo.Note);
        background.FenGeXianSprite.enabled = false;
        background.NormalFGXSprite.enabled = false;
    }

    /// <summary>
    /// Sets the gradient pair for Note values "1" to "4", and a default pair for every other value.
    /// </summary>
    private void titleColorSystle(string rankStr)
    {
        if (rankStr.Equals("1"))
        {
            RankLabel.gradientTop = new Color(0.988f, 0.878f, 0.357f);
            RankLabel.gradientBottom = new Color(0.843f, 0.4588f, 0.122f);
        }
        else if (rankStr.Equals("2"))
        {
            RankLabel.gradientTop = new Color(0.843f, 0.3843f, 0.9960f);
            RankLabel.gradientBottom = new Color(0.4901f, 0.1921f, 0.772f);
        }
        else if (rankStr.Equals("3"))
        {
            RankLabel.gradientTop = new Color(0.5254f, 0.7568f, 0.9921f);
            RankLabel.gradientBottom = new Color(0.2470f, 0.3490f, 0.7921f);
        }
        else if (rankStr.Equals("4"))
        {
            RankLabel.gradientTop = new Color(0.635f, 0.9921f, 0.5254f);
            RankLabel.gradientBottom = new Color(0.1529f, 0.6117f, 0.196f);
        }
        else
        {
            RankLabel.gradientTop = new Color(1f, 1f, 1f);
            RankLabel.gradientBottom = new Color(0.8745f, 0.8117f, 0.5254f);
        }
    }

    /// <summary>
    /// Claimed state and the claim button's visibility are read before SetData resets them. If the
    /// claim button was showing and the reward is now claimed, this claim just succeeded, and the
    /// tween plays once.
    /// </summary>
    private void _OnTopRewardListCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {   //已经收到服务器响应
        bool isGet = false;  //是否已领取
        foreach (var info in Player.LocalPlayer.Property.ArenaTopReawardList.Array)
        {
            if (info.Key.Value == rewardInfo.ID)
            {
                isGet = true;
                break;
            }
        }

        bool isPlayAnimOnce = false;
        if (RewardButton.gameObject.activeSelf && isGet)
        {   //按下领取按钮并收到服务器响应且已领取
            isPlayAnimOnce = true;
        }

        // The callback is ended before SetData runs again.
        _TopRewardListCallback.End();

        SetData(rewardInfo, dragPanel);

        if (isPlayAnimOnce)
        {
            RewardedLabel.GetComponent<UITweener>().enabled = true;    //“已经领取”申明文字(*.传达文字对应gameobject)
        }

        if (rewardComp)
            rewardComp.RefreshCollects();
    }

    /// <summary>
    /// The listener is attached before the request, so the list update that answers it reaches the
    /// callback.
    /// </summary>
    public void OnCollectReward()
    {
        Player.LocalPlayer.Property.ArenaTopReawardList.CallbackList.Attach(_TopRewardListCallback, _OnTopRewardListCallback);
        PlayerCellInvoker.PlayerRequestReceiveAreanTopReward(Player.LocalPlayer, rewardInfo.ID);
    }

    [System.Serializable]
    public class Background
    {
        public UISprite BackSprite;
        public string TopTenSpriteName;
        public string NormalSpriteName;

        public UISprite FenGeXianSprite;
        public string FirstFGXSpriteName;
        public string SecondFGXSpriteName;
        public string ThirdFGXSpriteName;
        public string TopTenFGXSpriteName;

        public UISprite NormalFGXSprite;

        public Color FirstColor = new Color(1, 0.88627452f, 0.286274523f);
        public Color SecondColor = new Color(0.7803922f, 0.8666667f, 1);
        public Color ThirdColor = new Color(1, 0.647058845f, 0.5215687f);
        public Color TopTenColor = new Color(0.333333343f, 0.5568628f, 0.90588236f);

        /// <summary>
        /// Uses the same styling as the arena row background but is keyed by string. Value "4"
        /// takes the top-ten look, and there is no self case.
        /// </summary>
        public void SetRank(string rankStr)
        {

            bool isnormal = false;

            if (rankStr == "1")
            {
                BackSprite.spriteName = TopTenSpriteName;
                BackSprite.color = FirstColor;
                FenGeXianSprite.spriteName = FirstFGXSpriteName;
            }
            else if (rankStr == "2")
            {
                BackSprite.spriteName = TopTenSpriteName;
                BackSprite.color = SecondColor;
                FenGeXianSprite.spriteName = SecondFGXSpriteName;
            }
            else if (rankStr == "3")
            {
                BackSprite.spriteName = TopTenSpriteName;
                BackSprite.color = ThirdColor;
                FenGeXianSprite.spriteName = ThirdFGXSpriteName;
            }
            else if (rankStr == "4")
            {
                BackSprite.spriteName = TopTenSpriteName;
                BackSprite.color = TopTenColor;
                FenGeXianSprite.spriteName = TopTenFGXSpriteName;
            }
            else
            {
                BackSprite.spriteName = NormalSpriteName;
                BackSprite.color = new Color(1, 1, 1);
                isnormal = true;
            }

            NormalFGXSprite.gameObject.SetActive(isnormal);
            FenGeXianSprite.gameObject.SetActive(!isnormal);
        }
    }
}
