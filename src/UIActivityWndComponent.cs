/*
 * Drives the activity-selection window. InitView groups the ActivitySpace table rows by activity
 * type and builds one tab button per type. It then picks the current type (m_curActivityType), and
 * UpdateActivityInfo fills the detail pane from the chosen difficulty row (m_space) and the
 * player's per-type counters (m_receiveDataActivityProperty). The challenge, sweep and buy
 * handlers check level, open day, remaining entries, purchase cap, YuanBao and stamina in a fixed
 * order before sending requests through PlayerCellInvoker. When the server changes
 * ActivityPropertyList, _ChanllengeCountUpdate is called and refreshes the pane. AddReference must
 * run before SetData, because the refresh writes to labels that AddReference looks up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIActivityWndComponent : BaseWinPanel
{
    /// <summary>
    /// Sprite given to the highlighted tab; the unselected name below goes on every other tab.
    /// </summary>
    private const string SpriteName_select = "yeqian02";
    private const string SpriteName_unselect = "yeqianchangtai02";
    private const string SpriteName_unActive = "yeqianchangtai02";

    /// <summary>
    /// Tab buttons keyed by activity type. They are created once and reused: InitView hides all of
    /// them and then re-enables the types found in the table.
    /// </summary>
    private Dictionary<int, CommonButton>          m_buttonsDict = new Dictionary<int, CommonButton>();

    /// <summary>
    /// Cloned once per activity type under m_grid when no button exists yet for that type.
    /// </summary>
    [SerializeField]
    private GameObject            m_activityButtonPrefab;
    /// <summary>
    /// Cloned until three star sprites exist under m_starListGrid in UpdateStarList.
    /// </summary>
    [SerializeField]
    private GameObject            m_starPrefab;

    [SerializeField]
    private UIGrid                m_grid;
    [SerializeField]
    private UIGrid                m_dropListGrid;
    [SerializeField]
    private UIGrid                m_starListGrid;

    [SerializeField]
    private UITexture             m_activityTexture;

    [SerializeField]
    private UIActivityDifficultyComponent m_difficultyComponent = null;
    [SerializeField]
    private CommonButton          m_mopUpButton;
    [SerializeField]
    private CommonButton          m_challengeButton;
    [SerializeField]
    private UILabel               m_challengeCountLabel;
    [SerializeField]
    private UILabel               m_powerCost;
    [SerializeField]
    private UILabel               m_descriptionLabel;

    /// <summary>
    /// Indexed by m_curActivityType - 1, so activity type N needs at least N textures; type 1 uses
    /// element 0.
    /// </summary>
    [SerializeField]
    private Texture2D[]           m_textures;
    /// <summary>
    /// Replaced in AddReference by a path lookup, so any value serialized here does not survive
    /// initialisation.
    /// </summary>
    [SerializeField]
    private GameObject             m_AddChanlengeBtn;

    [SerializeField]
    private UILabel                m_PowerLabel;

    /// <summary>
    /// These two objects and OpenLabel are filled only by AddReference.
    /// </summary>
    private GameObject ChanllengeCountLabel;
    private GameObject ChanllengeCountBg;
    private UILabel OpenLabel;
    /// <summary>
    /// Reward item objects made by CreateItem; ClearItem destroys them and empties the list.
    /// </summary>
    private List<GameObject>      m_itemsList = new List<GameObject>();
    /// <summary>
    /// The three star sprites built by UpdateStarList. The list is cleared at the start of every
    /// call.
    /// </summary>
    private List<UISprite>        m_starsList = new List<UISprite>();

    /// <summary>
    /// Activity type mapped to its rows in table order. The position in the list is the difficulty
    /// index that m_difficultyComponent.CurDifficulty selects. Every list holds at least one row,
    /// so index 0 is always valid.
    /// </summary>
    private Dictionary<int, List<ActivitySpace>> m_activitySpaceDict = new Dictionary<int, List<ActivitySpace>>();

    /// <summary>
    /// Currently selected difficulty row. It starts as an empty instance and is reassigned by every
    /// UpdateActivityInfo and OnClickChangeDifficulty.
    /// </summary>
    private ActivitySpace         m_space = new ActivitySpace();
    /// <summary>
    /// The player's counters for one activity type, re-read whenever the type may have changed. It
    /// is null when the player has no entry, and RemainChallengeCount then falls back to the table
    /// maximum.
    /// </summary>
    private ReceiveDataActivityProperty   m_receiveDataActivityProperty = null;

    /// <summary>
    /// Subscription handle attached in AddEventListener and ended in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ChanllengeCountListUpdate = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Integer value of an ActivitySpaceType. It is the key into both dictionaries, the 1-based
    /// texture index, and the offset for the description and rule text IDs.
    /// </summary>
    private int                   m_curActivityType;

    public UIActivityWndComponent()
    {   
    }

    /// <summary>
    /// Static, so the chosen hero is shared by every instance of this window and outlives it.
    /// </summary>
    static HeroStruct UseHeroStruct = null;
    public static HeroStruct heroStructs
    {
        get
        {
            return UseHeroStruct;
        }
        set
        {
            UseHeroStruct = value;
        }
    }


    /// <summary>
    /// Called when the player's ActivityPropertyList changes. It re-reads the entry for m_space's
    /// type and closes the purchase window. Unless the last request was a sweep, it shows text 435
    /// in a touch notice. It then refreshes the whole pane so counts and button states follow the
    /// server values.
    /// </summary>
    private void _ChanllengeCountUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        ViStreamUInt32 ui = new ViStreamUInt32((uint)m_space.ActivityType.Value);
        if (Player.LocalPlayer.Property.ActivityPropertyList.Contain(ui))
        {
            Player.LocalPlayer.Property.ActivityPropertyList.TryGetValue(ui, out m_receiveDataActivityProperty);
        }
        else
        {
             m_receiveDataActivityProperty = null;
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CHANLLENGE_BUY_WND);

        // InSweep is true only after OnClickMopUp sent a sweep request. The purchase paths clear
        // it, so only purchase results reach this notice.
        if (InSweep==false)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(435).Name);
        }
        UpdateActivityInfo();
    }
    public override void Show()
    {
        base.Show();
    }
    /// <summary>
    /// The order matters. ClearItem removes the old rewards, InitView builds the tabs and selects a
    /// type, and the coroutine then replays a click on defaultType one frame later.
    /// </summary>
    public void SetData(ActivitySpace.ActivitySpaceType defaultType = ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS)
    {
        ClearItem();
        InitView(defaultType);
        m_starListGrid.Reposition();
        StartCoroutine(DelayShowWindows(defaultType));
    }

    /// <summary>
    /// Yields one frame before the click, so it runs after InitView's grid layout and child
    /// coroutines have started.
    /// </summary>
    IEnumerator DelayShowWindows(ActivitySpace.ActivitySpaceType defaltType)
    {
        yield return null;
        if (defaltType != ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE)
        {
            OnClickActivity(defaltType);
        }
    }
    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// The IsInit guard makes the transform lookups happen only once per controller. Every path is
    /// relative to this object, so renaming a node in the prefab breaks the lookup.
    /// </summary>
    public override void AddReference()
    {
        if (_GetController().IsInit == true)
            return;
        base.AddReference();

        _targetCaption = transform.Find("AnchorCenter/BG/RightFrame/Text/TargetCaption").GetComponent<UILabel>();
        _targetLabel = transform.Find("AnchorCenter/BG/RightFrame/Text/TargetLabel").GetComponent<UILabel>();
        _descCaption = transform.Find("AnchorCenter/BG/RightFrame/Text/DescriptionCaption").GetComponent<UILabel>();
        _descLabel = transform.Find("AnchorCenter/BG/RightFrame/Text/DescriptionLabel").GetComponent<UILabel>();
        _viPanel = transform.Find("AnchorCenter/BG/LeftFrame/ActivityPanel").GetComponent<ViPanel>();
        m_AddChanlengeBtn = transform.Find("AnchorCenter/BG/RightFrame/Text/AddChallenge").gameObject;
        OpenLabel = transform.Find("AnchorCenter/BG/RightFrame/Text/OpenLabel").GetComponent<UILabel>();
        ChanllengeCountLabel = transform.Find("AnchorCenter/BG/RightFrame/Text/ChallengeCountLabel").gameObject;
        ChanllengeCountBg = transform.Find("AnchorCenter/BG/RightFrame/Text/DescBGTime").gameObject;
        _viPanel.Reset();

    }

    /// <summary>
    /// Registers the ActivityPropertyList callback; RemoveEventListener must end it, or updates
    /// keep arriving after the window closes.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        Player.LocalPlayer.Property.ActivityPropertyList.CallbackList.Attach(_ChanllengeCountListUpdate, _ChanllengeCountUpdate);
        UIEventListener.Get(m_AddChanlengeBtn).onClick = _OnAddChanlengeClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ChanllengeCountListUpdate.End();
    }

    /// <summary>
    /// Opens a confirm alert for buying one more entry. It reads TodayBuyCount without a null
    /// check, so it expects m_receiveDataActivityProperty to be set. The cost is looked up by
    /// HaveCount, so HaveCount must be a valid index into BuyActivityCountCostList.
    /// </summary>
    void _OnAddChanlengeClick(GameObject go)
    {
        int MaxCount = GetMaxBuyCount();
        int HaveCount = (int)m_receiveDataActivityProperty.TodayBuyCount;


        // OnConfirmBuyCallBack reads this list by position: 0 is the space ID, 1 is the purchases
        // made, and 2 is the cap. Keep this order.
        ArrayList arr = new ArrayList();
        arr.Add(m_space.ID);
        arr.Add(HaveCount);
        arr.Add(MaxCount);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        // Format arguments are purchases made, cap, the literal 1, and the cost of the next
        // purchase. For example, HaveCount 1 with costs [10, 20, 50] shows 20.
        string msg = string.Format(ViSealedDB<UITextStruct>.Data(635).Name, HaveCount, MaxCount, 1,
            ConstValue.BuyActivityCountCostList.Value[HaveCount]) + "\n" + ViSealedDB<UITextStruct>.Data(600).Name;

        AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(587).Name,
            msg, 3, new UIDelegate.Dele<int, ArrayList>(OnConfirmBuyCallBack), arr);
    }

    /// <summary>
    /// Handed to the purchase window by OnClickChallenge. Clearing InSweep lets the following
    /// server update show its notice.
    /// </summary>
    public void ComfirmToBuyCallBack()
    {
        InSweep = false;
        PlayerCellInvoker.PlayerRequestBuyActivityEnterCount(Player.LocalPlayer, (uint)m_space.ID);
    }
    /// <summary>
    /// Set by OnClickMopUp just before a sweep request and cleared by both purchase paths; read in
    /// _ChanllengeCountUpdate.
    /// </summary>
    bool InSweep = false;
    /// <summary>
    /// Action 1 confirms; any other action does nothing. The checks run in order: cap reached, then
    /// cost against YuanBao, then the request. For example, HaveCount 2 with MaxCount 2 gives text
    /// 1523. HaveCount 1, MaxCount 3, costs [10, 20, 50] and YuanBao 15 gives text 287, because 20
    /// &gt; 15.
    /// </summary>
    void OnConfirmBuyCallBack(int action, ArrayList callBackData = null)
    {
        if (action == 1)
        {
                int ID = (int)callBackData[0];
                int HaveCount = (int)callBackData[1];
                int MaxCount = (int)callBackData[2];
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
                if (HaveCount >= MaxCount)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1523).Name);
                }
                else if (ConstValue.BuyActivityCountCostList.Value[HaveCount] > Player.LocalPlayer.Property.YuanBao.Value)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                        ViSealedDB<UITextStruct>.Data(287).Name);
                }
                else
                {
                    // The local refresh runs straight after sending, so it still shows the old
                    // counts. The new values arrive later through _ChanllengeCountUpdate.
                    InSweep = false;
                    PlayerCellInvoker.PlayerRequestBuyActivityEnterCount(Player.LocalPlayer, (uint)ID);
                    ReSequenceDifficult();
                    UpdateActivityInfo();
                }
        }
    }

    /// <summary>
    /// Only swaps the background sprite; the button stays clickable, and OnClickMopUp repeats the
    /// checks with messages. CheckCanSweep is called with ShowMessage false, so refreshing never
    /// pops notices.
    /// </summary>
    void UpdateMopBtnState()
    {
        bool Canmop = false;
        if (RemainChallengeCount() <= 0)
        {
            Canmop = false;
        }
        else
        {
            if(CheckCanSweep(m_space.ID, false))
                Canmop = true;

        }
        if (Canmop)
        {
            m_mopUpButton.transform.Find("BG").GetComponent<UISprite>().spriteName = "LanAnNiu204";
        }
        else
        {
            m_mopUpButton.transform.Find("BG").GetComponent<UISprite>().spriteName = "HuiSeAnNiu204";
        }
    }

    /// <summary>
    /// Rebuilds the grouping from the table, refreshes every tab's look, and chooses the current
    /// type. It finishes with InitActivityInfo, which needs m_curActivityType to be a key in
    /// m_buttonsDict.
    /// </summary>
    private void InitView(ActivitySpace.ActivitySpaceType defaultType = ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE)
    {
        m_activitySpaceDict.Clear();

        m_mopUpButton.SetCallback(OnClickMopUp, null);
        m_mopUpButton.gameObject.SetActive(true);
        m_challengeButton.SetCallback(OnClickChallenge, null);

        List<ActivitySpace> activitySpaces = ViSealedDB<ActivitySpace>.Datas;
        // Starts at 1, so the first row of the table list is never grouped.
        for (int i = 1; i < activitySpaces.Count; i++)
        {
            ActivitySpace spaceData = activitySpaces[i];
            int activityType = spaceData.ActivityType.Value;
            if (activityType == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE)
                continue;

            // Rows are appended in table order, which fixes each row's difficulty index within its
            // type.
            if (m_activitySpaceDict.ContainsKey(activityType) == false)
                m_activitySpaceDict[activityType] = new List<ActivitySpace>();
            m_activitySpaceDict[activityType].Add(spaceData);
        }

        foreach (KeyValuePair<int, CommonButton> each in m_buttonsDict)
        {
            each.Value.SetActiveFalse();
        }

        // Records whether the current type is already chosen. A non-NONE defaultType wins.
        // Otherwise the first type, in the dictionary's enumeration order, that is either open
        // today with the level met or closed today is chosen. For example, type 1 open but level
        // too low, then type 2 closed today, selects 2.
        bool isRedundancy = false;
        if (defaultType != ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE)
        {
            m_curActivityType = (int)defaultType;
            isRedundancy = true;
        }

        foreach (KeyValuePair<int, List<ActivitySpace>> pair in m_activitySpaceDict)
        {
            int activityType = pair.Value[0].ActivityType.Value;
            CommonButton button = null;
            if (m_buttonsDict.TryGetValue(activityType, out button) == false)
            {
                GameObject obj = NGUITools.AddChild(m_grid.gameObject, m_activityButtonPrefab);
                obj.name = pair.Value[0].ActivityType.Value.ToString();
                button = obj.GetComponent<CommonButton>();
                button.SetButtonObj(obj);
                obj.GetComponent<UIDragScrollView>().enabled = true;
                m_buttonsDict.Add(activityType, button);
            }
            // Each pass resets the button to the default look, and the three state blocks below
            // overlay it. The level-limit block runs last. So a type that is both closed and
            // level-limited ends with the mask shown and the UnOpen label hidden.
            button.SetActiveTrue();
            button.SetCallback(OnClickActivity, activityType);
            button.SetSprite(SpriteName_unselect);
            button.SetLabel(pair.Value[0].Name);
            button.SetLabelGradient(FontColor_Gradient.Blue_Top, FontColor_Gradient.Blue_Bottom);
            button.transform.Find("UnOpen").gameObject.SetActive(false);

            if (CheckActivityOpen(activityType)&& CheckActivityLevelLimited(activityType))
            {
                button.transform.Find("Mask").gameObject.SetActive(false);
                button.SetSprite(SpriteName_unselect);

                button.SetLabelGradient(FontColor_Gradient.Golden_Top, FontColor_Gradient.Golden_Bottom);
                if (isRedundancy == false)
                {
                    m_curActivityType = activityType;
                    isRedundancy = true;
                }
            }

            if (CheckActivityOpen(activityType) == false)
            {
                if (isRedundancy == false)
                {
                    m_curActivityType = activityType;
                    isRedundancy = true;
                }
                button.SetSprite(SpriteName_unselect);
                button.transform.Find("Mask").gameObject.SetActive(false);
                button.SetLabelGradient(FontColor_Gradient.Golden_Top, FontColor_Gradient.Golden_Bottom);
                button.transform.Find("UnOpen").gameObject.SetActive(true);
                button.transform.Find("UnOpen").Find("NameLabel").GetComponent<UILabel>().text = GetUnOpenDescribe(activityType);
            }

            if (CheckActivityLevelLimited(activityType) == false)
            {
                button.SetSprite(SpriteName_unselect);
                button.transform.Find("Mask").gameObject.SetActive(true);
                button.SetLabelGradient(FontColor_Gradient.Golden_Top, FontColor_Gradient.Golden_Bottom);
                button.transform.Find("UnOpen").gameObject.SetActive(false);
            }
            // Leaves m_receiveDataActivityProperty on the last button's type; InitActivityInfo
            // then calls UpdateActivityInfo, which re-reads it for the current type.
            ViStreamUInt32 uiActivityType = new ViStreamUInt32((uint)pair.Value[0].ActivityType.Value);
            if (Player.LocalPlayer.Property.ActivityPropertyList.Contain(uiActivityType))
            {
                Player.LocalPlayer.Property.ActivityPropertyList.TryGetValue(uiActivityType, out m_receiveDataActivityProperty);
            }
            else
            {
                m_receiveDataActivityProperty = null;
            }    

            button.SetPointState(AllWndInstance.Instance.ActivityWndWndInstance.ActivityEnable(pair.Value[0],-1));
        }

        // Lays out the grid only after every button has been activated or hidden.
        m_grid.Reposition();

        InitActivityInfo();
    }

    /// <summary>
    /// Checks in the same order as OnClickChallenge, level then open day, and sends the sweep
    /// request only when CheckCanSweep, with messages enabled, passes.
    /// </summary>
    public void OnClickMopUp(object callbackData)
    {
        if (CheckActivityLevelLimited(m_curActivityType) == false)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(50002),
                m_activitySpaceDict[m_curActivityType][0].NeedLevel.ToString()));
            return;
        }

        if (CheckActivityOpen(m_curActivityType) == false)
        {
            string levelLimitedTip = GetUnOpenDescribe(m_curActivityType);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, levelLimitedTip);
            return;
        }

        if (RemainChallengeCount() <= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                _GetTextName(91));
        }
        UILevelSweepWndComponent.SwpeepType = 1;
        if (CheckCanSweep(m_space.ID, true))
        {
            // Setting InSweep before the request stops the following property update from showing
            // the purchase notice. The level and exp stored on the sweep window are the values
            // from before the request.
            InSweep = true;
            AllWndInstance.Instance.LevelSweepWndInstance.level = Player.LocalPlayer.Property.Level.Value;
            AllWndInstance.Instance.LevelSweepWndInstance.exp = Player.LocalPlayer.Property.Exp.Value;
            PlayerCellInvoker.PlayerRequestSweepActivitySpace(Player.LocalPlayer, (uint)m_space.ID);
        }
    }

    /// <summary>
    /// Checks stamina against m_space.TiliNeed first, showing text 1252 if asked. It then lets the
    /// level-info window decide for SWEEP_ACTIVITY_SPACE with m_space.ID. Both checks work on
    /// m_space.
    /// </summary>
    private bool CheckCanSweep(int activityID, bool ShowMessage = false)
    {
        if (m_space.TiliNeed > Player.LocalPlayer.Property.Tili.Value)
        {
            if (ShowMessage)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(1252));
            }
            return false;
        }

        return AllWndInstance.Instance.LevelInfoWndInstance.checkIsCanSweep(SweepLimitType.SWEEP_ACTIVITY_SPACE, (uint)m_space.ID, ShowMessage);
    }

    /// <summary>
    /// Gates run in a fixed order: level, open day, out of entries (three cases), stamina, then
    /// entry. Each gate that fires shows its own window or notice and returns. The boss type goes
    /// through hero choice; every other type opens the formation window directly.
    /// </summary>
    private void OnClickChallenge(object callbackData)
    {
        int remainChallengeCount = RemainChallengeCount();
        if (CheckActivityLevelLimited(m_curActivityType) == false)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(50002),
                m_activitySpaceDict[m_curActivityType][0].NeedLevel.ToString()));
            return;
        }
        if (CheckActivityOpen(m_curActivityType) == false)
        {
            string levelLimitedTip = GetUnOpenDescribe(m_curActivityType);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, levelLimitedTip);
            return;
        }
        // CheckTipGoldBuyChallegne is true only when purchases remain but the next cost exceeds
        // YuanBao. The value passed is the shortfall: cost 50 with YuanBao 30 passes 20, with the
        // next VIP level.
        if (remainChallengeCount < 1 && CheckTipGoldBuyChallegne())
        {
            int HaveCount = (int)m_receiveDataActivityProperty.TodayBuyCount;
            int level = (int)Player.LocalPlayer.Property.VIPLevel + 1;
            AllWndInstance.Instance.ActivityWndWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, level,
                ConstValue.BuyActivityCountCostList.Value[HaveCount] - (int)Player.LocalPlayer.Property.YuanBao.Value);
            return;
        }

        // The earlier branch took the too-poor case. CheckCanBuyChallenge is false here only when
        // the counters are null or the purchase cap is reached.
        if (remainChallengeCount < 1 && CheckCanBuyChallenge() == false)
        {
            int vipLevel = Player.LocalPlayer.Property.VIPLevel.Value;
            int maxBuyCount = GetMaxBuyCount();
            int NextCount = maxBuyCount; int NextLevel = vipLevel;
            // Looks for the first VIP level above the current one whose cap for this activity
            // beats the current cap. For example, current VIP 3 with cap 2, VIP 4 cap 2 and VIP 5
            // cap 4 gives NextLevel 5 and NextCount 4. The row ID is used as the level and as an
            // index into the same list.
            foreach (var item in ViSealedDB<VipRewardStruct>.Datas)
            {
                int level = item.ID;
                if (level <= vipLevel) continue;

                int maxCount = GetMaxBuyCountByVipLevel(level);
                if (maxCount <= maxBuyCount) continue;

                NextCount = maxCount;
                NextLevel = level;
                break;

            }

            // NextCount is still equal to maxBuyCount only when no higher level raises the cap;
            // that case shows text 101170.
            if (NextCount > maxBuyCount)
            {
                AllWndInstance.Instance.ActivityWndWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, NextLevel,0);
            }
            else
            {
                string message = ViSealedDB<UITextStruct>.Data(101170).Name;
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
            }
            return;
        }

        // Entries are used up but a purchase is affordable, so the purchase window opens and
        // confirms through ComfirmToBuyCallBack.
        if (remainChallengeCount < 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CHANLLENGE_BUY_WND);
            AllWndInstance.Instance.ChanllengeInstance.BuyChanllenge(ComfirmToBuyCallBack, m_receiveDataActivityProperty, m_space.ActivityType.Value);
            return;
        }

        // Stamina is short: after the notice, the stamina purchase prompt is opened.
        if (Player.LocalPlayer.Property.Tili.Value < m_space.TiliNeed)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                _GetTextName(1252));
            LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_TILI);
            return;
        }

        // The formation window gets the recommended power of the space behind this row before
        // either path opens it.
        SpaceStruct spaceData = ViSealedDB<SpaceStruct>.Data(m_space.SpaceID.Value);
        AllWndInstance.Instance.FormationWndInstance.RecommondPower = spaceData.RecommandFightPower;
        if (m_space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS)
        {
            // The hero-choice callback, HeroChooseCallback2, opens the formation window after a
            // hero is picked.
            ChooseHeroClick(null);
        }
        else
        {
            AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_LEVEL_ACTIVITY, m_space);
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
            SoundManager.Instance.PlayButtonClickSound();
        }
    }

    /// <summary>
    /// Falls back to the hero whose ID is the player's FollowServantId when none was chosen. It
    /// hides the drop list and difficulty selector before switching to the formation window.
    /// </summary>
    private void _GoToFormationWnd(GameObject obj)
    {
        if (null == heroStructs)
        {
            heroStructs = ViSealedDB<HeroStruct>.Data((int)Player.LocalPlayer.Property.FollowServantId);
        }
        m_dropListGrid.transform.parent.gameObject.SetActive(false);
        m_difficultyComponent.gameObject.SetActive(false);
        HeroChooseCallback(heroStructs);
        AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Ralation);
        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_LEVEL_ACTIVITY, m_space);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    /// <summary>
    /// Each activity type owns two consecutive text IDs starting at 10015. Type 1 gives title 10015
    /// and text 10016; type 3 gives 10019 and 10020.
    /// </summary>
    private void OnClickDescription(object callbackData)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
        int titleID = 10015 + (m_curActivityType - 1) * 2;
        int textID = 10015 + (m_curActivityType - 1) * 2 + 1;

        AllWndInstance.Instance.RuleViewWndInstance.SetData(titleID, textID);
    }

    /// <summary>
    /// Called by the difficulty component. CurDifficulty indexes the type's rows, and an
    /// out-of-range index falls back to row 0. For example, three rows with CurDifficulty 5 picks
    /// row 0. The star record is capped at 3 before display.
    /// </summary>
    private void OnClickChangeDifficulty()
    {
        int difficultyCount = m_difficultyComponent.CurDifficulty;
        List<ActivitySpace> controListeSpace = m_activitySpaceDict[m_curActivityType];
        if (difficultyCount < controListeSpace.Count)
        {
            m_space = controListeSpace[difficultyCount];
        }
        else
        {
            m_space = controListeSpace[0];
        }

        ViStreamUInt32 uiSpaceID = new ViStreamUInt32((uint)m_space.ID);
        // The new instance is only a placeholder; TryGetValue overwrites it through out.
        ReceiveDataUInt32Property starCount = new ReceiveDataUInt32Property();
        int star = 0;
        if (Player.LocalPlayer.Property.ActivitySpaceRecordList.TryGetValue(uiSpaceID, out starCount))
        {
            star = (int)starCount.Value;
        }

        // The star row has exactly three slots, so larger record values are shown as 3.
        if (star > 3)
        {
            star = 3;
        }

        UpdateStarList(star);

        UpdateActivityInfo();
    }

    public void DefaltClick()
    {

    }


    /// <summary>
    /// Builds the label shown for a type that is closed today, from the OpenDayList of its first
    /// row. An empty list gives text 50004. Otherwise seven text pairs are substituted one after
    /// another, and the result is wrapped between texts 101260 and 101261. Because the replacements
    /// run in sequence, a later search text can match output from an earlier one.
    /// </summary>
    private string GetUnOpenDescribe(int activityType)
    {
        string openDayStr = m_activitySpaceDict[activityType][0].OpenDayList;
        if (openDayStr == string.Empty)
        {
            openDayStr = _GetTextName(50004);
        }
        else
        {
            openDayStr = openDayStr.Replace(ViSealedDB<UITextStruct>.Data(101190).Name,
                ViSealedDB<UITextStruct>.Data(101191).Name);
            openDayStr = openDayStr.Replace(ViSealedDB<UITextStruct>.Data(101200).Name,
                ViSealedDB<UITextStruct>.Data(101201).Name);
            openDayStr = openDayStr.Replace(ViSealedDB<UITextStruct>.Data(101210).Name,
                ViSealedDB<UITextStruct>.Data(101211).Name);
            openDayStr = openDayStr.Replace(ViSealedDB<UITextStruct>.Data(101220).Name,
                ViSealedDB<UITextStruct>.Data(101221).Name);
            openDayStr = openDayStr.Replace(ViSealedDB<UITextStruct>.Data(101230).Name,
                ViSealedDB<UITextStruct>.Data(101231).Name);
            openDayStr = openDayStr.Replace(ViSealedDB<UITextStruct>.Data(101240).Name,
                ViSealedDB<UITextStruct>.Data(101241).Name);
            openDayStr = openDayStr.Replace(ViSealedDB<UITextStruct>.Data(101250).Name,
                ViSealedDB<UITextStruct>.Data(101251).Name);
            openDayStr = ViSealedDB<UITextStruct>.Data(101260).Name + openDayStr +
                ViSealedDB<UITextStruct>.Data(101261).Name;
        }

        string RetStr = openDayStr;
        return RetStr;
    }

    /// <summary>
    /// These labels and the panel are looked up in AddReference; UpdateActivityInfo writes the
    /// labels on every refresh.
    /// </summary>
    private ViPanel _viPanel;
    private UILabel _targetCaption;
    private UILabel _targetLabel;
    private UILabel _descCaption;
    private UILabel _descLabel;

    /// <summary>
    /// A click on the current type is ignored. The three branches cover a target whose level is too
    /// low, a target closed today, and an open target. Each one unhighlights the old tab,
    /// highlights the new one, and then updates m_curActivityType before ReSequenceDifficult and
    /// UpdateActivityInfo, which both read it.
    /// </summary>
    private void OnClickActivity(object callbackData)
    {
        int activityType = (int)callbackData;
        if (activityType == m_curActivityType)
            return;

        // In this branch the old tab only loses its outline, and the new tab keeps its current
        // label gradient.
        if (CheckActivityLevelLimited(activityType) == false)
        {
            CommonButton button1 = m_buttonsDict[m_curActivityType];
            if (CheckActivityOpen(m_curActivityType) == false)
            {
                button1.SetSprite(SpriteName_unselect);
                button1.transform.FindChild("HLOutLine").gameObject.SetActive(false);
            }
            else
            {
                button1.SetSprite(SpriteName_unselect);
                button1.transform.FindChild("HLOutLine").gameObject.SetActive(false);
            }

            CommonButton button = m_buttonsDict[activityType];
            button.SetSprite(SpriteName_select);
            button.transform.FindChild("HLOutLine").gameObject.SetActive(true);

            m_curActivityType = activityType;
            m_difficultyComponent.gameObject.SetActive(true);
            ReSequenceDifficult();
            UpdateActivityInfo();
            // Type 6 has no difficulty choice, so the selector is hidden after the refresh;
            // UpdateActivityInfo applies the same rule.
            if (m_curActivityType == 6)
            {
                m_difficultyComponent.gameObject.SetActive(false);
            }
            else
            {
                m_difficultyComponent.gameObject.SetActive(true);
            }
        }
        else if (CheckActivityOpen(activityType) == false)
        {
            CommonButton button1 = m_buttonsDict[m_curActivityType];
            if (CheckActivityLevelLimited(m_curActivityType) == false)
            {
                button1.SetSprite(SpriteName_unselect);
                button1.transform.FindChild("HLOutLine").gameObject.SetActive(false);
            }
            else
            {
                button1.SetSprite(SpriteName_unselect);
                button1.transform.FindChild("HLOutLine").gameObject.SetActive(false);
            }

            if (CheckActivityOpen(m_curActivityType) == false)
            {
                button1.HideMask();
                button1.SetLabelGradient(FontColor_Gradient.Gray_Top, FontColor_Gradient.Gray_Bottom);
                button1.transform.Find("UnOpen").gameObject.SetActive(true);
                button1.transform.Find("UnOpen").Find("NameLabel").GetComponent<UILabel>().text = GetUnOpenDescribe(m_curActivityType);
            }
            else
            {
                button1.SetLabelGradient(FontColor_Gradient.Golden_Top, FontColor_Gradient.Golden_Bottom);
            }

            CommonButton button = m_buttonsDict[activityType];
            button.SetSprite(SpriteName_select);
            button.transform.FindChild("HLOutLine").gameObject.SetActive(true);
            button.HideMask();
            button.SetLabelGradient(FontColor_Gradient.Gray_Top, FontColor_Gradient.Gray_Bottom);
            button.transform.Find("UnOpen").gameObject.SetActive(true);
            button.transform.Find("UnOpen").Find("NameLabel").GetComponent<UILabel>().text = GetUnOpenDescribe(activityType);

            m_curActivityType = activityType;
            m_difficultyComponent.gameObject.SetActive(true);
            ReSequenceDifficult();
            UpdateActivityInfo();
            if (m_curActivityType == 6)
            {
                m_difficultyComponent.gameObject.SetActive(false);
            }
            else
            {
                m_difficultyComponent.gameObject.SetActive(true);
            }
        }
        else
        {
            CommonButton button1 = m_buttonsDict[m_curActivityType];
            if (CheckActivityLevelLimited(m_curActivityType) == false)
            {
                button1.SetSprite(SpriteName_unselect);
                button1.transform.FindChild("HLOutLine").gameObject.SetActive(false);
            }
            else
            {
                button1.SetSprite(SpriteName_unselect);
                button1.transform.FindChild("HLOutLine").gameObject.SetActive(false);
            }
            if (CheckActivityOpen(m_curActivityType) == false)
            {
                button1.HideMask();
                button1.SetLabelGradient(FontColor_Gradient.Gray_Top, FontColor_Gradient.Gray_Bottom);
                button1.transform.Find("UnOpen").gameObject.SetActive(true);
                button1.transform.Find("UnOpen").Find("NameLabel").GetComponent<UILabel>().text = GetUnOpenDescribe(m_curActivityType);
            }
            else
            {
                button1.SetLabelGradient(FontColor_Gradient.Golden_Top, FontColor_Gradient.Golden_Bottom);
            }

            CommonButton button = m_buttonsDict[activityType];
            button.SetSprite(SpriteName_select);
            button.transform.FindChild("HLOutLine").gameObject.SetActive(true);
            button.SetLabelGradient(FontColor_Gradient.Golden_Top, FontColor_Gradient.Golden_Bottom);

            m_curActivityType = activityType;
            m_difficultyComponent.gameObject.SetActive(true);
            ReSequenceDifficult();
            UpdateActivityInfo();
            if (m_curActivityType == 6)
            {
                m_difficultyComponent.gameObject.SetActive(false);
            }
            else
            {
                m_difficultyComponent.gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Rebuilds the star row for a hero: it removes the current star sprites, then adds one
    /// StarPrefab clone per HeroStar. The grid is hidden when HeroStar is 0. Destroy is deferred to
    /// the end of the frame.
    /// </summary>
    private void InitPlayerHead(Transform trans, ReceiveDataServantInPlayerProperty hero)
    {
        UIGrid starGrid = trans.Find("StarGrid").GetComponent<UIGrid>();
        UISprite[] starSpriteArr = starGrid.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < starSpriteArr.Length; i++)
            Destroy(starSpriteArr[i].gameObject);

        if ((int)hero.HeroStar > 0)
        {
            GameObject starPrefab = trans.Find("StarPrefab").gameObject;

            starGrid.gameObject.SetActive(true);
            for (int starCount = 0; starCount < (int)hero.HeroStar; starCount++)
            {
                GameObject starObj = NGUITools.AddChild(starGrid.gameObject, starPrefab);
                UISprite starSprite = starObj.GetComponent<UISprite>();
                starSprite.spriteName = "XingXing";
                starSprite.MakePixelPerfect();
                starObj.SetActive(true);
            }
            starGrid.enabled = true;
        }
        else
        {
            starGrid.gameObject.SetActive(false);
        }
    }

    private void _SetStats(ReceiveDataServantInPlayerProperty hero)
    {
    }

    /// <summary>
    /// Opens hero selection; the selected hero comes back through HeroChooseCallback2.
    /// </summary>
    private void ChooseHeroClick(GameObject obj)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HEROCHOOSE);
        AllWndInstance.Instance.HeroChooseComponent.ShowWnd(HeroChooseCallback2);
    }
    /// <summary>
    /// Stores the hero only; used by _GoToFormationWnd before it opens the formation window itself.
    /// </summary>
    private void HeroChooseCallback(HeroStruct hero)
    {
        UseHeroStruct = hero;
    }
    /// <summary>
    /// Stores the hero and then opens the formation window for m_space, which completes the boss
    /// path of OnClickChallenge.
    /// </summary>
    private void HeroChooseCallback2(HeroStruct hero)
    {
        UseHeroStruct = hero;
        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_LEVEL_ACTIVITY, m_space);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    /// <summary>
    /// Highlights the current tab and then refreshes. ReSequenceDifficult runs before
    /// UpdateActivityInfo, so CurDifficulty is already limited to the new type's range when the row
    /// is chosen. Point state is set here with the old m_space and set again inside
    /// UpdateActivityInfo with the new one.
    /// </summary>
    private void InitActivityInfo()
    {
        CommonButton button1 = m_buttonsDict[m_curActivityType];
        button1.SetPointState(AllWndInstance.Instance.ActivityWndWndInstance.ActivityEnable(m_space,-1));
        button1.SetSprite(SpriteName_select);
        button1.transform.FindChild("HLOutLine").gameObject.SetActive(true);
        button1.SetLabelGradient(FontColor_Gradient.Golden_Top, FontColor_Gradient.Golden_Bottom);

        ReSequenceDifficult();
        UpdateActivityInfo();
    }
    /// <summary>
    /// Time1970 is divided by 100, and the time-zone hours are scaled by 3600 * 100, so the value
    /// is in hundredths of a second. The result in seconds is added, as ticks of 10,000,000 per
    /// second, to the local 1970 epoch. DayOfWeek is mapped to 1 to 7. The check is a substring
    /// test on the first row's OpenDayList: on a Wednesday it returns true if the list contains
    /// "3".
    /// </summary>
    bool CheckActivityOpen(int activityID)
    {
        bool isOpen = false;
        long longTime1970 = (ViTimerInstance.Time1970 - (int)ConstValue.VALUE_TimeZone * 3600 * 100) / 100;
        System.DateTime dateStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));// 当地时区
        System.TimeSpan timeSpan = new System.TimeSpan(longTime1970 * 10000000);
        System.DateTime dt = dateStart.Add(timeSpan);
        int nowDay = (int)dt.DayOfWeek;
        if (nowDay == 0)
        {
            nowDay = 7;     //因为周日的数组下标是0，所以需要做转换
        }

        ActivitySpace spaceData = m_activitySpaceDict[activityID][0];
        if (spaceData.OpenDayList.Contains((nowDay).ToString()))
        {
            isOpen = true;
        }

        return isOpen;
    }
    /// <summary>
    /// Returns true when the player's level is at least the NeedLevel of the type's first row,
    /// meaning the type is allowed.
    /// </summary>
    bool CheckActivityLevelLimited(int activityID)
    {
        bool isOpen = false;
        ActivitySpace spaceData = m_activitySpaceDict[activityID][0];
        if ((int)Player.LocalPlayer.Property.Level >= spaceData.NeedLevel)
        {
            isOpen = true;
        }

        return isOpen;
    }

    /// <summary>
    /// Tells the difficulty component the highest selectable index and every row's level
    /// requirement. It counts rows whose NeedLevel is met and subtracts one, with -1 raised to 0.
    /// For example, NeedLevels [10, 20, 30] at level 25 gives 1, and level 5 gives 0.
    /// </summary>
    private void ReSequenceDifficult()
    {
        List<ActivitySpace> activityInfos = m_activitySpaceDict[m_curActivityType];
        Dictionary<int, int> levelLimited = new Dictionary<int, int>();
        int maxCanChallengLevelMode = -1;//当前能挑战的最高难度
        for (int i = 0; i < activityInfos.Count; i++)
        {
            if (levelLimited.ContainsKey(i))
            {
                levelLimited[i] = activityInfos[i].NeedLevel;
            }
            else
            {
                levelLimited.Add(i, activityInfos[i].NeedLevel);
            }
            if ((int)Player.LocalPlayer.Property.Level < activityInfos[i].NeedLevel)
            {
                continue;
            }
            maxCanChallengLevelMode++;
        }
        if (maxCanChallengLevelMode == -1)
        {
            maxCanChallengLevelMode = 0;
        }

        m_difficultyComponent.SetData(maxCanChallengLevelMode, levelLimited);
    }

    /// <summary>
    /// Refreshes the detail pane from the current type. It picks the row by CurDifficulty and
    /// re-reads the counters, and only then fills labels, stars, rewards and buttons. The
    /// button-state helpers below depend on m_space and m_receiveDataActivityProperty being set
    /// first.
    /// </summary>
    private void UpdateActivityInfo()
    {
        if (m_curActivityType == 6 || m_curActivityType == 0)
        {
            m_difficultyComponent.gameObject.SetActive(false);
        }
        else
        {
            m_difficultyComponent.gameObject.SetActive(true);
            m_difficultyComponent.SetCallback(OnClickChangeDifficulty);
        }
        // Type 1 uses m_textures[0], type 4 uses m_textures[3].
        m_activityTexture.mainTexture = m_textures[m_curActivityType - 1];

        int difficultyCount = m_difficultyComponent.CurDifficulty;
        List<ActivitySpace> controListeSpace = m_activitySpaceDict[m_curActivityType];
        if (difficultyCount < controListeSpace.Count)
        {
            m_space = controListeSpace[difficultyCount];
        }
        else
        {
            m_space = controListeSpace[0];
        }

        ViStreamUInt32 uiActivityType = new ViStreamUInt32((uint)m_space.ActivityType.Value);
        if (Player.LocalPlayer.Property.ActivityPropertyList.Contain(uiActivityType))
        {
            Player.LocalPlayer.Property.ActivityPropertyList.TryGetValue(uiActivityType, out m_receiveDataActivityProperty);
        }
        else
        {
            m_receiveDataActivityProperty = null;
        }

        // One description per type from 1710 upward: type 1 reads 1710 and type 2 reads 1711. Only
        // m_descriptionLabel has its literal backslash-n sequences turned into line breaks;
        // _descLabel gets the raw text.
        string descText = ViSealedDB<UITextStruct>.Data(1710 + m_curActivityType - 1).Name;
        m_descriptionLabel.text = descText.Replace("\\n", "\n");
        _descLabel.text =  ViSealedDB<UITextStruct>.Data(1710 + m_curActivityType - 1).Name;
        _targetLabel.text = m_space.BossText;
        m_challengeCountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(101290).Name,
            _GetTextName(2000), RemainChallengeCount());
        m_powerCost.text = m_space.TiliNeed.ToString();

        // OpenLabel keeps its text up to date but stays hidden.
        OpenLabel.gameObject.SetActive(false);
        OpenLabel.text = GetUnOpenDescribe(m_curActivityType);

        if (CheckActivityOpen(m_curActivityType))
        {
            m_challengeCountLabel.gameObject.SetActive(true);
        }
        else
        {
            m_challengeCountLabel.gameObject.SetActive(false);
        }

        ViStreamUInt32 uiSpaceID = new ViStreamUInt32((uint)m_space.ID);
        ReceiveDataUInt32Property starCount = new ReceiveDataUInt32Property();
        int star = 0;
        if(Player.LocalPlayer.Property.ActivitySpaceRecordList.TryGetValue(uiSpaceID, out starCount))
        {
            star = (int)starCount.Value;
        }

        if (star > 3)
        {
            star = 3;
        }

        // The boss type has no sweep button, and UpdateStarList hides its star row too.
        if (m_space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS)
        {
            m_mopUpButton.gameObject.SetActive(false);
        }
        else
        {
            m_mopUpButton.gameObject.SetActive(true);
        }

        UpdateMopBtnState();
        UpdateChanllengeBtnState();
        UpdateRewardList();
        UpdateStarList(star);

        CommonButton button = m_buttonsDict[m_curActivityType];
        button.SetPointState(AllWndInstance.Instance.ActivityWndWndInstance.ActivityEnable(m_space, -1));

        SpaceStruct spaceData = ViSealedDB<SpaceStruct>.Data(m_space.SpaceID.Value);
        m_PowerLabel.text = spaceData.RecommandFightPower.ToString();
    }

    /// <summary>
    /// True when the counters exist, purchases remain and the next cost is affordable. For example,
    /// MaxCount 3, HaveCount 1, costs [10, 20, 50] and YuanBao 25 gives true, because 20 &lt;= 25.
    /// </summary>
    bool CheckCanBuyChallenge()
    {
        if (m_receiveDataActivityProperty == null)
        {
            return false;
        }
        int MaxCount = GetMaxBuyCount();
        int HaveCount = (int)m_receiveDataActivityProperty.TodayBuyCount;
        if (MaxCount > HaveCount && ConstValue.BuyActivityCountCostList.Value[HaveCount] <= (int)Player.LocalPlayer.Property.YuanBao)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Mirror of CheckCanBuyChallenge with the cost comparison reversed: purchases remain but the
    /// next one costs more than YuanBao.
    /// </summary>
    bool CheckTipGoldBuyChallegne()
    {
        bool Ret = false;

        if (m_receiveDataActivityProperty == null)
        {
            return false;
        }
        int MaxCount = GetMaxBuyCount();
        int HaveCount = (int)m_receiveDataActivityProperty.TodayBuyCount;
        if (MaxCount > HaveCount && ConstValue.BuyActivityCountCostList.Value[HaveCount] > (int)Player.LocalPlayer.Property.YuanBao)
        {
            Ret = true;
        }

        return Ret;
    }

    /// <summary>
    /// Uses vipLevel as a direct index into the VipRewardStruct list and picks the purchase cap
    /// field for the current type. Types without a case return 0.
    /// </summary>
    int GetMaxBuyCountByVipLevel(int vipLevel)
    {
        VipRewardStruct vipData = ViSealedDB<VipRewardStruct>.Datas[vipLevel];
        int MaxCount = 0;
        switch (m_curActivityType)
        {
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS:       //Boss
                MaxCount = vipData.BuyActivityBossMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_THIEVE://紫金山
                MaxCount = vipData.BuyActivityThiefMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_MONEY://钱庄
                MaxCount = vipData.BuyActivityMoneyMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_ENTER_POISON://毒沼
                MaxCount = vipData.BuyActivityPosionMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_TONGREN:   //虎牢关 
                MaxCount = vipData.BuyActivityTongRenMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE:       //无
                MaxCount = 0;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FLOUR:            //军营
                MaxCount = vipData.BuyActivityWanHuaMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_GOUYU://桃园
                MaxCount = vipData.BuyActivityGouYuMax;
                break;
        }
        return MaxCount;
    }

    /// <summary>
    /// Same lookup as GetMaxBuyCountByVipLevel, at the player's current VIP level.
    /// </summary>
    int GetMaxBuyCount()
    {
        int vipLevel = Player.LocalPlayer.Property.VIPLevel;
        VipRewardStruct vipData = ViSealedDB<VipRewardStruct>.Datas[vipLevel];

        int MaxCount = 0;
        switch(m_curActivityType)
        {
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS:       //Boss
                MaxCount = vipData.BuyActivityBossMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_THIEVE://紫金山
                MaxCount = vipData.BuyActivityThiefMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_MONEY://钱庄
                MaxCount = vipData.BuyActivityMoneyMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_ENTER_POISON://毒沼
                MaxCount = vipData.BuyActivityPosionMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_TONGREN:   //虎牢关 
                MaxCount = vipData.BuyActivityTongRenMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE:       //无
                MaxCount = 0;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FLOUR:            //军营
                MaxCount = vipData.BuyActivityWanHuaMax;
                break;
            case (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_GOUYU://桃园
                MaxCount = vipData.BuyActivityGouYuMax;
                break;
        }

        return MaxCount;
    }

    /// <summary>
    /// Three states: blocked by level or day (gray, showing text 542 with the first row's
    /// NeedLevel), entries left (text 50006), or out of entries (text 50005). In the last state the
    /// colour and the visible label depend on whether a purchase is affordable now.
    /// </summary>
    private void UpdateChanllengeBtnState()
    {
        UISprite bg = m_challengeButton.transform.Find("BG").GetComponent<UISprite>();
        UILabel label = m_challengeButton.transform.Find("Label").GetComponent<UILabel>();
        UILabel labelForGray = m_challengeButton.transform.Find("Label For Gray").GetComponent<UILabel>();

        int remainChallengeCount = RemainChallengeCount();
        if (CheckActivityLevelLimited(m_curActivityType) == false || CheckActivityOpen(m_curActivityType) == false)
        {
            bg.spriteName = "HuiSeAnNiu204";
            labelForGray.text = string.Format(_GetTextName(542),m_activitySpaceDict[m_curActivityType][0].NeedLevel);
            label.gameObject.SetActive(false);
            labelForGray.gameObject.SetActive(true);
        }
        else if (remainChallengeCount > 0)
        {
            label.text = _GetTextName(50006);
            bg.spriteName = "DaAnNiu204";
            label.gameObject.SetActive(true);
            labelForGray.gameObject.SetActive(false);
        }
        else
        {
            label.text = _GetTextName(50005);
            labelForGray.text = _GetTextName(50005);
            if (CheckCanBuyChallenge())
            {
                bg.spriteName = "DaAnNiu204";
            }
            else
            {
                bg.spriteName = "HuiSeAnNiu204";
            }
            label.gameObject.SetActive(CheckCanBuyChallenge());
            labelForGray.gameObject.SetActive(!CheckCanBuyChallenge());
        }
    }


    void SweepList()
    {
        foreach (var item in Player.LocalPlayer.Property.ActivitySpaceRecordList.Array)
        {
            int ID = (int)item.Key.Value;

            int richeck = (int)item.Value.Property.Value;
        }
    }

    /// <summary>
    /// The drop list is scaled to zero while it is rebuilt. The boss type lists ActivityReward and
    /// the other types list SweepReward. Nodes with ItemID 0, ItemCount 0 or ItemID 12 are skipped.
    /// Each item is created one frame later by slowShowIcon.
    /// </summary>
    private void UpdateRewardList()
    {
        m_dropListGrid.transform.parent.localScale = Vector3.zero;
        ClearItem();
        RewardStruct rewardStruct = (RewardStruct)m_space.SweepReward;
        if (m_space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS)
        {
            rewardStruct = (RewardStruct)m_space.ActivityReward;
        }

        if (rewardStruct == null)
            return;

        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[i];

            if (rewardNode.ItemID == 0
                || rewardNode.ItemCount == 0
                || rewardNode.ItemID == 12)
            {
                continue;
            }

            if (m_space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_MONEY
                || m_space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS)
            {
                StartCoroutine(slowShowIcon(rewardNode.ItemID, 0));
            }
            else
            {
                StartCoroutine(slowShowIcon(rewardNode.ItemID, 0));
            }
        }

        // Started by name, so StopCoroutine with the same string can stop it.
        StartCoroutine("SlowResponseItem");
    }

    /// <summary>
    /// Waits two frames, one longer than slowShowIcon, so the grid is laid out and shown again only
    /// after the delayed items exist.
    /// </summary>
    IEnumerator SlowResponseItem()
    {
        for (int k = 0; k < 2; ++k)
        {
            yield return null;
        }
        m_dropListGrid.enabled = true;
        m_dropListGrid.transform.parent.localScale = Vector3.one;     
    }

    /// <summary>
    /// Always shows exactly three stars: the first starCount use the first sprite name and the rest
    /// the second. For example, starCount 2 gives two of the first and one of the second. The boss
    /// type hides the star area and returns after clearing the list.
    /// </summary>
    public void UpdateStarList(int starCount)
    {
        m_starsList.Clear();
        if ((int)m_space.ActivityType == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS)
        {
            m_starListGrid.transform.parent.gameObject.SetActive(false);
            return;
        }
        m_starListGrid.transform.parent.gameObject.SetActive(true);
        // The old sprites are destroyed at the end of the frame. Clearing m_starsList above is
        // what makes the loop below always create three new stars.
        UISprite[] spriteArr = m_starListGrid.gameObject.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < spriteArr.Length; i++)
        {
            Destroy(spriteArr[i].gameObject);
        }

        while (m_starsList.Count < 3)
        {
            GameObject star = Instantiate(m_starPrefab) as GameObject;
            star.SetActive(true);
            // Setting transform.parent keeps the world transform, so the local position and scale
            // are reset afterwards to sit correctly in the grid.
            star.transform.parent = m_starListGrid.transform;
            star.transform.localPosition = Vector3.zero;
            star.transform.localScale = Vector3.one;
            UISprite starSprite = star.GetComponent<UISprite>();
            m_starsList.Add(starSprite);
        }
        for (int i = 0; i < m_starsList.Count; i++)
        {
            if (i < starCount)
            {
                m_starsList[i].spriteName = "Xing";
            }
            else
            {
                m_starsList[i].spriteName = "XingQuSe";
            }
        }

        // The grid is enabled one frame later so it lays out the new stars.
        StartCoroutine(slowResepose());
    }
    private IEnumerator slowResepose()
    {
        yield return null;
        m_starListGrid.enabled = true;
    }
    /// <summary>
    /// Delays item creation by one frame; UpdateRewardList starts one per reward node.
    /// </summary>
    private IEnumerator slowShowIcon(int id, int count)
    {
        yield return null;
        CreateItem(id, count);
    }

    /// <summary>
    /// Purchased entries add to the allowance: remaining = max - (entered - bought), with negative
    /// results raised to 0. For example, max 3, entered 4 and bought 2 gives 1; entered 5 and
    /// bought 0 gives 0. Null counters return the table maximum.
    /// </summary>
    private int RemainChallengeCount()
    {
        int remainChallengeCount = 0;

        if (m_receiveDataActivityProperty != null)
        {
            remainChallengeCount = MaxChallengeCount() - (m_receiveDataActivityProperty.TodayEnterCount.Value - m_receiveDataActivityProperty.TodayBuyCount.Value);
            if (remainChallengeCount < 0)
                remainChallengeCount = 0;
        }
        else
        {
            remainChallengeCount = m_space.MaxChallengeCount;
        }
        return remainChallengeCount;
    }

    private int MaxChallengeCount()
    {
        int maxCount = m_space.MaxChallengeCount;
        return maxCount;
    }

    /// <summary>
    /// Each item is deactivated, then destroyed at once rather than at the end of the frame, so the
    /// grid does not count it in the next layout.
    /// </summary>
    private void ClearItem()
    {
        for (int i = 0; i < m_itemsList.Count; i++)
        {
            m_itemsList[i].SetActive(false);
            NGUITools.DestroyImmediate(m_itemsList[i]);
        }
        m_itemsList.Clear();
    }

    /// <summary>
    /// ID 0 is ignored. The item is parented to the drop grid at 0.8 scale and recorded in
    /// m_itemsList so ClearItem can remove it.
    /// </summary>
    private void CreateItem(int id, int count = 1)
    {
        if (id == 0)
        {
            return;
        }

        GameObject item = null;

        item = UICommonItemHeadComponent.CreateItemGameObject(m_dropListGrid.transform, GameItemType.GAME_ITEM_TYPE_ITEM, id, 0, true, true, 0, 0);
        item.GetComponent<UICommonItemHeadComponent>().SetData(GameItemType.GAME_ITEM_TYPE_ITEM, id, true,-1,0,0,0,false,false);
        item.SetActive(true);
        item.transform.localScale = Vector3.one * 0.8f;
        item.transform.localPosition = Vector3.zero;
        m_itemsList.Add(item);
    }

    /// <summary>
    /// Plays the UI sound, runs the client-side close, and then steps the parent controller back.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);

        _ClientClose();

        _GetController().GetParent().Back();
    }
}
