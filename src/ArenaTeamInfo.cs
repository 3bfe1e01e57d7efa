/*
 * Drives one row of the arena ranking list. SetData fills the name, fight power, rank badge, row
 * background and up to three defence hero heads from an ArenaRankInfo. Update re-applies the
 * buttons every frame, so another player's row shows one action (challenge, worship or a
 * can't-challenge tip) and the player's own row shows history. A challenge tap runs a chain of
 * checks before the formation window opens for that opponent. A worship tap goes through
 * ArenaRankInfo, which watches the worship list for the server's update. The nested Rank and
 * Background classes style the badge and the backing sprite by rank number.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaTeamInfo : MonoBehaviour
{
    /// <summary>
    /// Rank of the shown entry, or 0 before SetData has supplied an info.
    /// </summary>
    public int ArenaRank
    {
        get
        {
            return info == null ? 0 : info.property.ArenaRank;
        }
    }

    [Header("名次信息")]
    [SerializeField]
    private Rank rank;
    [Header("背景图")]
    [SerializeField]
    private Background background;
    [Header("玩家头像")]
    [SerializeField]
    private Transform[] IconTrans;
    [Header("战力数值")]
    [SerializeField]
    private UILabel ZhanLiLabel;
    [Header("玩家名")]
    [SerializeField]
    private UILabel PlayerNameLabel;
    [Header("膜拜按钮")]
    [SerializeField]
    GameObject MoBaiButton;
    [Header("挑战按钮")]
    [SerializeField]
    GameObject ChallengeButton;
    [Header("无效挑战按钮")]
    [SerializeField]
    GameObject ChallengeTipButton;
    [Header("战报按钮")]
    [SerializeField]
    GameObject HistoryButton;

    /// <summary>
    /// Set by SetData. UpdateButtons, which Update calls every frame, and each handler read it, so
    /// SetData must run before them.
    /// </summary>
    private ArenaRankInfo info;
    /// <summary>
    /// Parent PVP component cached in Start. It is used for the cooldown refresh and to pass on
    /// which hero the servant view should open.
    /// </summary>
    private UIPvpComponent pvpComp;
    /// <summary>
    /// Three fixed slots that SetData creates lazily and then reuses. A slot stays null until its
    /// defence entry first resolves to a hero.
    /// </summary>
    private UICommonItemHeadComponent[] RoleHeads = new UICommonItemHeadComponent[3];

    public void OnRequestHeroView()
    {
        OpenServantView();
    }

    /// <summary>
    /// Only the first check that applies acts. Rank 0 means the local player has no arena rank, so
    /// only notice 3067 shows. A running cooldown refreshes the CD display. With no battles left,
    /// notice 341 shows if ArenaBuyCount has reached the VIP BuyArenaFightMax, and the buy dialog
    /// opens otherwise. If none of these apply, the formation window is set up for this row.
    /// </summary>
    public void OnRequestChallenge()
    {
        if(Player.LocalPlayer.Property.ArenaRank.Value == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(
                WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance
                .ShowMessage(string.Empty,
                ViSealedDB<UITextStruct>.Data(3067).Name);
            return;
        }

        int leftTime = 0;
        LocalPlayerControler.GetArenaCDTime(out leftTime);
        if (leftTime > 0)
        {
            pvpComp.RefreshCDTime();
        }
        else if (LocalPlayerControler.Instance.PlayerLeftPVPBattleCount() <= 0)
        {
            VipRewardStruct VIPdata;
            VIPdata = AllWndInstance.Instance.VIPWndInstance.GetPlayerVIP();
            if(Player.LocalPlayer.Property.ArenaBuyCount >= VIPdata.BuyArenaFightMax)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(
                    WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance
                    .ShowMessage(string.Empty,
                    ViSealedDB<UITextStruct>.Data(341).Name
                    );
            }
            else
            {
                GetComponentInParent<UIPvpComponent>().ShowArenaBuyCount();
            }
        }
        else
        {
            // This row's player ID and rank go to the formation window, so it receives the
            // opponent shown here.
            AllWndInstance.Instance
                .FormationWndInstance.SetData(
                FormationType.FORMATION_ARENA,
                (uint)ConstValue.ArenaSpaceID.Value,
                info.property.PlayerID, info.property.ArenaRank);

            AllWndInstance.Instance.PvpWndInstance
                .SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
    }

    /// <summary>
    /// Does nothing once worship is not allowed or is already done. WatchArenaWorshipList returns
    /// false while an earlier request still waits for its list update, so repeated taps send at
    /// most one request per update. It also attaches the listener before the request is sent.
    /// </summary>
    public void OnMoBai()
    {
        if (!info.canWorship || info.hasWorshiped)
        {
            return;
        }
        if (info.WatchArenaWorshipList())
        {
            PlayerCellInvoker.ReqArenaWorship(
            Player.LocalPlayer, info.property.PlayerID,
            info.property.ArenaRank);
        }
    }

    /// <summary>
    /// Text 1654 is filled with ArenaCanChallengeTopRank as {0} and ArenaEnmeyTopCount as {1},
    /// which matches the placeholders in its inline comment.
    /// </summary>
    public void OnChallengeTip()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(
            WndModuleDefine.WNDMODULE.WND_TouchNotice);

        string showTip = string.Format(
    ActivityHelper.GetStrFromUITextStruct(1654),   //不可挑战，挑战排名前{0}的对手或不超过对手前{1}名
        ConstValue.ArenaCanChallengeTopRank.Value.ToString(),
        ConstValue.ArenaEnmeyTopCount.Value.ToString()        
);
        AllWndInstance.Instance.TouchNoticeWndInstance
                    .ShowMessage(string.Empty, showTip
                    );

    }

    /// <summary>
    /// Buttons are refreshed from the new flags first. On the own row, the name label shows text
    /// 662 instead of the player's name.
    /// </summary>
    public void SetData(ArenaRankInfo _info)
    {
        info = _info;
        UpdateButtons();

        HeroStruct heroInfo = ViSealedDB<HeroStruct>.Data(_info.property.ServantTemplateID);

        if (info.self)
        {
            PlayerNameLabel.text = ActivityHelper.GetStrFromUITextStruct(662); //我
        }
        else
        {
            PlayerNameLabel.text = _info.property.PlayerName;
        }

        ZhanLiLabel.text = _info.property.FightPower.ToString();

        rank.SetRank(_info.property.ArenaRank);
        // Background.SetRank gives the self style to any rank equal to the local player's. The own
        // row passes that rank. Another row with the same number passes rank + 1 so it takes the
        // next rank's style. For example, 10 becomes 11 and gets the normal style instead of the
        // top-ten one.
        if (info.self)
        {
            background.SetRank(Player.LocalPlayer.Property.ArenaRank.Value);
        }
        else if (_info.property.ArenaRank == Player.LocalPlayer.Property.ArenaRank.Value)
        {
            background.SetRank(_info.property.ArenaRank + 1);
        }
        else
        {
            background.SetRank(_info.property.ArenaRank);
        }
        // The loop always walks three slots, so DefenceList and IconTrans need at least three
        // entries. A slot whose template ID has no hero data hides any head already there instead
        // of destroying it.
        for (int i = 0; i < 3; i++)
        {
            HeroStruct data = ViSealedDB<HeroStruct>
                .GetData(_info.property.DefenceList[i].TemplateID);

            if (data != null)
            {
                // On first use the head is created under its IconTrans slot. A drag redirect is
                // added so that dragging on a head still scrolls the list through this row's
                // UIDragPanelOptimiseContent.
                if (!RoleHeads[i])
                {
                    RoleHeads[i] =UICommonItemHeadComponent.CreateItemGameObject(IconTrans[i] ,
                        GameItemType.GAME_ITEM_TYPE_HERO,
                        (int) _info.property.DefenceList[i].TemplateID, 1,
                        false, true, _info.property.DefenceList[i].Star,
                        _info.property.DefenceList[i].Level,
                        _info.property.DefenceList[i].Rank,
                        false).GetComponent<UICommonItemHeadComponent>();

                    RoleHeads[i].DelegateOnClick(OnClickRoleHead);
                    var redirect = RoleHeads[i].gameObject.AddComponent<UIRedirectDragToDragPanel>();//拖拽穿透
                    redirect.dragContent = GetComponent<UIDragPanelOptimiseContent>();
                }
                else
                {
                    // The reuse path reactivates a head that an earlier empty slot hid, then
                    // overwrites its data and click handler.
                    RoleHeads[i].gameObject.SetActive(true);
                    RoleHeads[i].SetData(
                        GameItemType.GAME_ITEM_TYPE_HERO,
                        (int)_info.property.DefenceList[i].TemplateID,
                        true, -1, 1,
                        _info.property.DefenceList[i].Star,
                        _info.property.DefenceList[i].Level);
                    RoleHeads[i].DelegateOnClick(OnClickRoleHead);
                }
            }
            else
            {
                if (RoleHeads[i])
                {
                    RoleHeads[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The own row shows only the history button. Other rows show exactly one of the remaining
    /// three: challenge when canChallenge is set; otherwise worship while canWorship is set and
    /// hasWorshiped is not; otherwise the tip button.
    /// </summary>
    private void UpdateButtons()
    {
        HistoryButton.gameObject.SetActive(info.self);
        MoBaiButton.gameObject.SetActive(!info.self && info.canWorship && !info.hasWorshiped && !info.canChallenge);
        ChallengeTipButton.gameObject.SetActive(!info.self && !info.canChallenge && (!info.canWorship || info.hasWorshiped));
        ChallengeButton.gameObject.SetActive(!info.self && info.canChallenge);
    }

    void Start()
    {
        pvpComp = GetComponentInParent<UIPvpComponent>();
    }

    /// <summary>
    /// The buttons are re-applied each frame because hasWorshiped changes later, in the worship
    /// list callback, and not through SetData.
    /// </summary>
    void Update()
    {
        UpdateButtons();
    }

    /// <summary>
    /// Per-row data: the server's ArenaRankProperty plus the flags self, canWorship and
    /// canChallenge. It also holds hasWorshiped, which this class updates after a worship request.
    /// </summary>
    public class ArenaRankInfo
    {
        public bool self = false;

        public bool canWorship = false;

        public bool hasWorshiped = false;

        public bool canChallenge = false;

        public ArenaRankProperty property;

        /// <summary>
        /// True from WatchArenaWorshipList until the list callback fires. While true it blocks a
        /// second attach.
        /// </summary>
        private bool IsTryingToWorship = false;

        /// <summary>
        /// Worship count taken just before the request. The callback compares against it to detect
        /// success.
        /// </summary>
        private int OldWorshipCount = 0;

        private ViAsynCallback<ViReceiveDataNode, object> _WorshipUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

        /// <summary>
        /// Only ever sets canChallenge to true, so when no rule matches the flag keeps its prior
        /// value. Three rules are tried in order. First, a target with a larger rank number than
        /// the local player. Second, both ranks within the top limits. Third, a target inside an
        /// offset window of the filter row whose range holds the local rank.
        /// </summary>
        public void CheckCanChallenge()
        {
            int myArenaRank = Player.LocalPlayer.Property.ArenaRank.Value;

            // A larger rank number means a lower placing, so a local rank of 20 may always
            // challenge rank 35.
            if (myArenaRank < property.ArenaRank)
            {
                canChallenge = true;
                return;
            }

            // Both limits must hold together: the target is within ArenaEnmeyTopCount and the
            // local rank is within ArenaCanChallengeTopRank.
            if (property.ArenaRank <= ConstValue.ArenaEnmeyTopCount
                && myArenaRank <= ConstValue.ArenaCanChallengeTopRank)
            {
                canChallenge = true;
                return;
            }

            //ArenaFilterStruct 是处理比目标排名高10的名次如何进行筛选的，分档次处理
            ArenaFilterStruct arenaFilterStruct = ViSealedDB<ArenaFilterStruct>.Datas.Find(
            (data) =>
            {
                // Find returns the first row whose inclusive MinRankValue..MaxRankValue range
                // holds the local rank, so where rows overlap the earlier row is used.
                return myArenaRank >= data.MinRankValue
                        &&
                        myArenaRank <= data.MaxRankValue;
            }
            );

            // If no filter row covers the local rank, canChallenge is left unchanged.
            if (arenaFilterStruct == null)
                return;

            //ArenaFilterStruct.SectionNode 表示每个区间段落里允许玩家挑战的排名
            for (int i = 0; i < arenaFilterStruct.SectionNodeList.Length; i++)
            {
                //可打档次=配置对应的RatioMin【挑战等级减】或RatioMax【挑战等级加】+挑战者自身的名次
                int RatioMin = arenaFilterStruct.SectionNodeList[i].RatioMin
                                + myArenaRank;

                int RatioMax = arenaFilterStruct.SectionNodeList[i].RatioMax
                                + myArenaRank;

                //当目标玩家的排名在 可打档次 里，则可以打
                if (property.ArenaRank >= RatioMin
                        &&
                        property.ArenaRank <= RatioMax
                        )
                {
                    // Example: local rank 50 with a section of RatioMin -15 and RatioMax -5 gives
                    // the window 35..45. A target at 40 sets the flag and the loop stops there,
                    // while a target at 30 does not match.
                    canChallenge = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Counts the worship entries whose value is above zero; entries holding zero are not
        /// counted as worshiped.
        /// </summary>
        private int GetWorshipCount()
        {
            int count = 0;

            foreach (var each in Player.LocalPlayer.Property
                .ArenaWorshipList.Array)
            {
                if(each.Value.Property.Value > 0)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns false without attaching when a request is already pending. Otherwise it records
        /// the count and attaches the list callback, and the caller sends the request afterwards.
        /// </summary>
        public bool WatchArenaWorshipList()
        {
            if (IsTryingToWorship) return false;
            IsTryingToWorship = true;

            OldWorshipCount = GetWorshipCount();

            Player.LocalPlayer.Property.ArenaWorshipList.CallbackList.Attach(
                _WorshipUpdateCallBack,
                _WorshipListUpdateCallBack);

            return true;
        }

        /// <summary>
        /// Runs on the next worship list change and clears the pending flag. It shows the
        /// WorshipAddGold notice only if the count grew. It then reads the entry keyed by this
        /// row's rank to set hasWorshiped, which stays false while canWorship is false. Finally it
        /// ends the attached callback.
        /// </summary>
        private void _WorshipListUpdateCallBack(
            uint eventID,
            ViReceiveDataNode node, object oldObject)
        {
            IsTryingToWorship = false;

            int curWorshipCount = GetWorshipCount();

            if (curWorshipCount > OldWorshipCount)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(
                    WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string showTip = string.Format(
            ActivityHelper.GetStrFromUITextStruct(1653),   //膜拜成功{0}银币
                ConstValue.WorshipAddGold.Value.ToString()
        );


                AllWndInstance.Instance.TouchNoticeWndInstance
                    .ShowMessage(string.Empty, showTip
                    );
            }

            ReceiveDataUInt8Property worshipProperty = null;

            Player.LocalPlayer.Property.ArenaWorshipList
                .TryGetValue(new ViStreamUInt32((uint)property.ArenaRank), out worshipProperty);

            hasWorshiped = canWorship && worshipProperty != null && worshipProperty.Value > 0;

            _WorshipUpdateCallBack.End();
        }
    }

    /// <summary>
    /// Badge helper. Ranks 1 to 3 show the configured medal sprite at native size. Any other value,
    /// including 0, hides the medal and prints the number.
    /// </summary>
    [System.Serializable]
    public class Rank
    {
        public UISprite Icon;
        public UILabel RankText;
        public string FirstSpriteName;
        public string SecondSpriteName;
        public string ThirdSpriteName;

        public void SetRank(int rank)
        {
            bool showMedal = rank >= 1 && rank <= 3;
            Icon.gameObject.SetActive(showMedal);
            RankText.gameObject.SetActive(!showMedal);
            switch (rank)
            {
                case 1:
                    Icon.spriteName = FirstSpriteName;
                    Icon.MakePixelPerfect();
                    break;
                case 2:
                    Icon.spriteName = SecondSpriteName;
                    Icon.MakePixelPerfect();
                    break;
                case 3:
                    Icon.spriteName = ThirdSpriteName;
                    Icon.MakePixelPerfect();
                    break;
                default:
                    RankText.text = rank.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Backing sprite helper. A rank equal to the local player's rank overrides every other case
    /// and shows the self sprite with the plain separator. Ranks 1, 2 and 3, and other values up to
    /// 10, use the top-ten sprite with a matching tint and divider. Anything above 10 gets the
    /// normal sprite and the plain separator.
    /// </summary>
    [System.Serializable]
    public class Background
    {
        public UISprite BackSprite;
        public string TopTenSpriteName;
        public string NormalSpriteName;
        public string SelfSpriteName;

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

        public void SetRank(int rank)
        {
            bool isnormal = false;
            if (rank == Player.LocalPlayer.Property.ArenaRank.Value)
            {
                BackSprite.spriteName = SelfSpriteName;
                BackSprite.color = Color.white;
                isnormal = true;
                NormalFGXSprite.gameObject.SetActive(true);
                FenGeXianSprite.gameObject.SetActive(false);
            }
            else if (rank == 1)
            {
                BackSprite.spriteName = TopTenSpriteName;
                BackSprite.color = FirstColor;
                FenGeXianSprite.spriteName = FirstFGXSpriteName;
            }
            else if (rank == 2)
            {
                BackSprite.spriteName = TopTenSpriteName;
                BackSprite.color = SecondColor;
                FenGeXianSprite.spriteName = SecondFGXSpriteName;
            }
            else if (rank == 3)
            {
                BackSprite.spriteName = TopTenSpriteName;
                BackSprite.color = ThirdColor;
                FenGeXianSprite.spriteName = ThirdFGXSpriteName;
            }
            else if (rank <= 10)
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

            // isnormal picks which of the two separators is visible; exactly one of them shows
            // after each call.
            NormalFGXSprite.gameObject.SetActive(isnormal);
            FenGeXianSprite.gameObject.SetActive(!isnormal);
        }
    }

    /// <summary>
    /// Registered on each defence head. It opens the servant view focused on that head's
    /// TemplateID.
    /// </summary>
    public void OnClickRoleHead(GameObject roleHead)
    {

        UICommonItemHeadComponent headInfo =
            roleHead.GetComponent<UICommonItemHeadComponent>();

        OpenServantView(headInfo.TemplateID);
    }

    /// <summary>
    /// Stores the hero the servant view should focus on before opening; the hero view button passes
    /// 0. The own row opens the defence formation. Other rows request the target's detail data with
    /// an empty list.
    /// </summary>
    private void OpenServantView(int expectedTemplateID = 0)
    {
        pvpComp.ExpectedServantViewTemplateID = expectedTemplateID;

        if (info.self)
        {
            AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_ARENA_DEFFEND, ConstValue.ArenaSpaceDefenceConfigID.Value);
            AllWndInstance.Instance.PvpWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
        else
        {
            PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer, info.property.PlayerID, new List<uint>());
        }
    }
}
