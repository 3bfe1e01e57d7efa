/*
 * Drives a ranking window with two scroll lists and a "my info" header. AddReference must run
 * first: it finds every child by a fixed path, then hides the legacy InfoPanel widgets. SetData
 * builds the tabs, and each tab click stores currentRankType and then either sends a rank request
 * or fills a reward list locally from the built-in id arrays. Server replies come back through the
 * public UpDate... methods. Each of those fills the header (mostly from the first list element)
 * and drops that element for every type except arena. It then restarts a one-frame coroutine that
 * binds the rest to a scroll panel, whose row callback picks a SetData overload by the element's
 * runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every reference field below is resolved in AddReference; until then they are null.
/// </summary>
public class UIRankWndComponent : BaseWinPanel {
    /// <summary>
    /// Header labels under "new My Info Panel". They are public, but AddReference overwrites them
    /// by path, so any value set in the inspector is replaced.
    /// </summary>
    public UILabel myRankLb;
    public UILabel myInfoLb;
    public UILabel myInfo1Lb;
    public UILabel myInfo2Lb;
    /// <summary>
    /// InfoStyle1 holds the one-line layout written by updateMyInfoLb, and InfoStyle2 the two-line
    /// layout written by updateMyInfo1And2. ShowMyInfoStyle activates at most one of them.
    /// </summary>
    public GameObject InfoStyle1;
    public GameObject InfoStyle2;

    /// <summary>
    /// Main scroll panel for player rank rows. Every InitDragPanel overload feeds it except the
    /// List&lt;int&gt; one.
    /// </summary>
    private UIDragPanelOptimise dragPanel;

    private GameObject Grid;

    /// <summary>
    /// RankLabel, InfoLabel, Info2Label, NameLabel, LevelLabel, TipLabel, HeadContainer and
    /// OutRankLabel are all deactivated by HideForNewUIStyle, and nothing here reactivates them.
    /// The ShowMy... methods still write text and positions into them, so they must stay resolved
    /// even while hidden.
    /// </summary>
    private UILabel RankLabel;
    private UILabel Info2Label;
    private UILabel InfoLabel;
    private UILabel NameLabel;
    private UILabel LevelLabel;
    private UILabel TipLabel;
    /// <summary>
    /// Parent of the single head item that initMyView creates once and then reuses.
    /// </summary>
    private GameObject HeadContainer;
    private UILabel OutRankLabel;

    /// <summary>
    /// Deactivated whenever a reply reports a rank value of zero or below.
    /// </summary>
    private GameObject RankContainer;

    private GameObject LabelNotice;
    private GameObject Style3Obj;
    private GameObject MyRankLabel;


    /// <summary>
    /// Prefix placed before the player's rank number in myRankLb. It is read from the text table
    /// once, when the component instance is created.
    /// </summary>
    private string myRankTitle = ViSealedDB<UITextStruct>.GetData(104510).Name;

    /// <summary>
    /// Starts as the level rank and is then set from the clicked tab's index. _SendMessage uses it
    /// to pick the request, and InitDragPanel passes its name as the key string to the panel's
    /// Begin.
    /// </summary>
    private UIRankWnd.GameRankTypeEnum currentRankType = UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_LEVEL;

    private List<UIRankItemComponent> rankItemComponents = new List<UIRankItemComponent>();

    /// <summary>
    /// Added to the TabContainer object inside SetData; it calls _TabOnClick for every tab
    /// selection.
    /// </summary>
    private UITabContainerComponent tabContainerComponent;

    /// <summary>
    /// Second scroll panel, shown only in the style3 layout. It lists reward ids using the WS row
    /// callback.
    /// </summary>
    private UIDragPanelOptimise dragPanelWS;

    private GameObject GridWS;

    /// <summary>
    /// Ids bound as reward rows: GxRankIdList for the exploit-reward tab and DmRankIdList for the
    /// once-reward tab. Each has eleven entries, so each list shows eleven rows. Their elements are
    /// copied into a fresh list before binding.
    /// </summary>
    private int[] GxRankIdList = { 7001, 7002, 7003, 7004, 7005, 7006, 7007, 7008, 7009, 7010, 7011 };
    private int[] DmRankIdList = { 7101, 7102, 7103, 7104, 7105, 7106, 7107, 7108, 7109, 7110, 7111 };

    /// <summary>
    /// AoChao's sprite is shown in styles 1 and 2, and AoChao1's in style 3.
    /// </summary>
    private GameObject AoChao;
    private GameObject AoChao1;
    private GameObject infoPanel;
    /// <summary>
    /// Copied from SetData. Zero selects the eight general rank tabs; any other value selects the
    /// four WS tabs.
    /// </summary>
    private int mShowType;

    /// <summary>
    /// style1 uses the one-line header, style2 the two-line header, and style3 hides the header and
    /// shows the reward list.
    /// </summary>
    private enum myInfoStyle {
        style1 = 1,
        style2 = 2,
        style3 = 3//世界boss2

    };

    /// <summary>
    /// Show and Hide only defer to the base panel.
    /// </summary>
    public override void Show() {
        base.Show();
    }
    public override void Hide() {
        base.Hide();
    }

    /// <summary>
    /// Resolves all child widgets from fixed hierarchy paths. Transform.Find returns null for a
    /// path that no longer exists, so the chained GetComponent or gameObject access throws if the
    /// prefab layout changes. Call this before SetData or any UpDate... method.
    /// </summary>
    public override void AddReference() {
        base.AddReference();
        Transform A;
        Transform H;
        Transform G;

        // A is the main scroll view; both its panel and its Grid child are taken from it.
        A = transform.Find("AnchorCenter/ScrollView");
        dragPanel = A.GetComponent<UIDragPanelOptimise>();
        Grid = A.Find("Grid").gameObject;
        dragPanelWS = transform.Find("AnchorCenter/ScrollViewBoss").GetComponent<UIDragPanelOptimise>();
        GridWS = transform.Find("AnchorCenter/ScrollViewBoss/Grid").gameObject;

        // H is the whole InfoPanel. It is kept as infoPanel so that ShowMyInfoStyle can hide it
        // wholesale for the reward layout.
        H = transform.Find("AnchorCenter/InfoPanel");
        RankContainer = H.Find("RankContainer").gameObject;
        infoPanel = H.gameObject;

        // MyRankLabel is looked up twice on purpose: once as a UILabel for its text, and once as a
        // GameObject so ShowMyInfoStyle can toggle it.
        myRankLb = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/MyRankLabel").GetComponent<UILabel>();
        myInfoLb = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/Style1/TabInfoLabel").GetComponent<UILabel>();
        myInfo1Lb = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/Style2/TabInfoLabel1").GetComponent<UILabel>();
        myInfo2Lb = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/Style2/TabInfoLabel2").GetComponent<UILabel>();
        InfoStyle1 = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/Style1").gameObject;
        InfoStyle2 = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/Style2").gameObject;
        Style3Obj = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/Style3").gameObject;
        MyRankLabel = transform.Find("AnchorCenter/InfoPanel/new My Info Panel/InfoBg/MyRankLabel").gameObject;
        Grid = transform.Find("AnchorCenter/ScrollView/Grid").gameObject;
        LabelNotice = transform.Find("AnchorCenter/P_UIAoCao/LabelNotice").gameObject;

        // 待隐藏的控件
        RankLabel = transform.Find("AnchorCenter/InfoPanel/RankContainer/RankLabel").GetComponent<UILabel>();
        InfoLabel = transform.Find("AnchorCenter/InfoPanel/InfoLabel").GetComponent<UILabel>();
        Info2Label = transform.Find("AnchorCenter/InfoPanel/Info2Label").GetComponent<UILabel>();
        NameLabel = transform.Find("AnchorCenter/InfoPanel/NameLabel").GetComponent<UILabel>();
        LevelLabel = transform.Find("AnchorCenter/InfoPanel/LevelLabel").GetComponent<UILabel>();
        TipLabel = transform.Find("AnchorCenter/InfoPanel/TipLabel").GetComponent<UILabel>();
        HeadContainer = transform.Find("AnchorCenter/InfoPanel/HeadContainer").gameObject;
        OutRankLabel = transform.Find("AnchorCenter/InfoPanel/OutRankLabel").GetComponent<UILabel>();

        // Only the sprite components of these two objects are switched on and off later.
        AoChao = transform.Find("AnchorCenter/P_UIAoCao/AoChaoBase").gameObject;
        AoChao1 = transform.Find("AnchorCenter/P_UIAoCao/AoChao1").gameObject;
        // Must come last because it dereferences the legacy widgets resolved just above.
        HideForNewUIStyle();
    }


    /// <summary>
    /// Deactivates the legacy InfoPanel widgets in one place. Code that writes to them later
    /// produces no visible change.
    /// </summary>
    private void HideForNewUIStyle()
    {
        RankLabel.gameObject.SetActive(false);
        InfoLabel.gameObject.SetActive(false);
        Info2Label.gameObject.SetActive(false);
        NameLabel.gameObject.SetActive(false);
        LevelLabel.gameObject.SetActive(false);
        TipLabel.gameObject.SetActive(false);
        RankContainer.gameObject.SetActive(false);
        OutRankLabel.gameObject.SetActive(false);

        HeadContainer.gameObject.SetActive(false);

    }

    /// <summary>
    /// Resets every layout piece to hidden first and then enables only the chosen style's set.
    /// Switching between styles in any order therefore leaves nothing from the previous layout
    /// visible.
    /// </summary>
    private void ShowMyInfoStyle(myInfoStyle style)
    {
        InfoStyle1.gameObject.SetActive(false);
        InfoStyle2.gameObject.SetActive(false);
        dragPanel.gameObject.SetActive(false);
        dragPanelWS.gameObject.SetActive(false);
        Style3Obj.SetActive(false);
        MyRankLabel.SetActive(false);
        LabelNotice.SetActive(false);
        // Only the sprites are disabled here; the AoChao objects themselves keep their active
        // state.
        AoChao.GetComponent<UISprite>().enabled = false;
        AoChao1.GetComponent<UISprite>().enabled = false;
        // Reward layout: the whole InfoPanel goes away and the WS panel, Style3Obj, notice and
        // AoChao1 appear. AoChao1 is also activated in case its object is inactive.
        if (style == myInfoStyle.style3)
        {
            infoPanel.SetActive(false);
            dragPanelWS.gameObject.SetActive(true);
            Style3Obj.SetActive(true);
            LabelNotice.SetActive(true);
            AoChao1.SetActive(true);
            AoChao1.GetComponent<UISprite>().enabled = true;
        }
        else
        {
            // Rank layout: InfoPanel, the main scroll panel, the rank line and AoChao's sprite
            // appear.
            infoPanel.SetActive(true);
            AoChao.GetComponent<UISprite>().enabled = true;
            dragPanel.gameObject.SetActive(true);
            MyRankLabel.SetActive(true);
        }

        // Chooses the header rows. style1 shows one line, style2 shows two, and style3 shows
        // neither.
        switch (style)
        {
                case myInfoStyle.style1:
                    InfoStyle1.gameObject.SetActive(true);
                    break;
                case myInfoStyle.style2:
                    InfoStyle2.gameObject.SetActive(true);
                    break;
                default:
                    break;
        }
    }

    /// <summary>
    /// Writes the one-line header; callers select style1 before calling it.
    /// </summary>
    private void updateMyInfoLb(string str)
    {
        myInfoLb.text = str;
    }

    /// <summary>
    /// Writes both lines of the two-line header; callers select style2 first.
    /// </summary>
    private void updateMyInfo1And2(string str1, string str2)
    {
        myInfo1Lb.text = str1;
        myInfo2Lb.text = str2;
    }

    /// <summary>
    /// Handles a tab click. The waiting window opens before anything else. The two reward tabs are
    /// filled locally with no request. Every other tab sends a request through _SendMessage and is
    /// drawn only when the matching UpDate... method receives the reply.
    /// </summary>
    private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        UIWaitingResponseWnd.OpenResponseWnd(0.2f, false, string.Empty);

        Component.UpdateTabSelectView(data);
        // Casting back is valid because SetData stored each tab's enum value as its TabIndex.
        currentRankType = (UIRankWnd.GameRankTypeEnum)data.TabIndex;

        if (currentRankType == UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT_REWARD)
        {
            UpDateWBossRankReward();
        }
        else if (currentRankType == UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_ONCE_REWARD)
        {
            UpDateWBossDmRankReward();
        }
        else
        {
            _SendMessage();
        }
    }

    /// <summary>
    /// Builds the tab list and hands it to a new tab container. rankType is passed as the initially
    /// selected tab index, and _showType chooses which rank types appear. For example, with the
    /// default 0 there are eight tabs with SortIndex 0 to 7 in the order added below.
    /// </summary>
    public void SetData(UIRankWnd.GameRankTypeEnum rankType, int _showType=0)
    {
        mShowType = _showType;
        List<UIRankWnd.GameRankTypeEnum> enumList = new List<UIRankWnd.GameRankTypeEnum>();

        if (mShowType == 0)
        {
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_LEVEL);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_TEAM_FIGHTPOWER);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_SERVANT_FIGHTPOWER);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_ARENA);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_CRAFT);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WUDAOHUI);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_ROUND);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_FACTION_COPY_TOTAL);
        }
        else
        {
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_ONCE_HARM);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT_REWARD);
            enumList.Add(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_ONCE_REWARD);
        }
        

        // One tab per enum value. SortIndex follows the Add order above, and TabIndex keeps the
        // enum value as an int so _TabOnClick can cast it back.
        List<UITabContainerComponent.TabDataStruct> list = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < enumList.Count; i++)
        {
            UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
            data.SortIndex = i;
            data.TabIndex = (int)enumList[i];
            // Tab captions come from the rank window instance's name lookup for each type.
            data.TabName = AllWndInstance.Instance.RankWndInstance.GameRankTypeName(enumList[i]);
            list.Add(data);
        }

        GameObject tabContainerObj = transform.Find("AnchorCenter/TabContainer").gameObject;
        tabContainerComponent = tabContainerObj.AddComponent<UITabContainerComponent>();
        tabContainerComponent.init(_TabOnClick);
        tabContainerComponent.SetData(list, (int)rankType, true);
    }

    /// <summary>
    /// Sends the request for the current tab. Arena and faction-copy totals have their own
    /// requests. Every other type goes through the generic call with the enum cast to byte, which
    /// keeps only the low eight bits, so that path relies on enum values below 256.
    /// </summary>
    private void _SendMessage()
    {
        switch (currentRankType)
        {
            case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_ARENA:
                PlayerCellInvoker.ReqArenaRankTopList(Player.LocalPlayer);
                break;

            case UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_FACTION_COPY_TOTAL:
                AllWndInstance.Instance.UIUnionCopyWndInstance.RequestTurntableScoreRank();
                break;
            default:
                PlayerCellInvoker.PlayerRequestRankTopList(Player.LocalPlayer, (byte)currentRankType);
                break;
        }
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void AddEventListener() {
        base.AddEventListener();
    }

    /// <summary>
    /// Each overload binds a typed list to the main panel with the shared row callback. The
    /// overload is chosen at compile time by the list's element type. StartCoroutine runs Begin
    /// immediately, up to the yield, and the coroutine ends one frame later.
    /// </summary>
    private IEnumerator InitDragPanel(List<ArenaRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<LevelRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<SpaceRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<TotalFightRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<SingleFightRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<CraftRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<PopularRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<WudaoFightRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<RoundFightRankProperty> list) {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<WBossExploitRankProperty> list)
    {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<WBossOnceMaxHarmRankProperty> list)
    {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    private IEnumerator InitDragPanel(List<FactionScoreRankProperty> list)
    {
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString(), 0);
        yield return null;
    }

    /// <summary>
    /// Reward ids go to the WS panel instead, with its own row callback and 7 rather than 3 as the
    /// third argument.
    /// </summary>
    private IEnumerator InitDragPanel(List<int> list)
    {
        dragPanelWS.Begin(list, _OnRefreshWSItemCallback, 7, currentRankType.ToString(), 0);
        yield return null;
    }

    /// <summary>
    /// Called by the WS panel for each visible row. The item component is added and initialised
    /// with initWS only the first time a row object is seen; recycled rows keep it. The displayed
    /// position is index + 1, so index 0 shows as 1. A non-int element leaves the row unchanged.
    /// </summary>
    private void _OnRefreshWSItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIRankItemComponent uriComponment = go.GetComponent<UIRankItemComponent>();
        if (uriComponment == null)
        {
            uriComponment = go.AddComponent<UIRankItemComponent>();
            uriComponment.initWS();
        }
        if (dataElement is int)
        {
            uriComponment.SetWSData(index + 1, (int)dataElement);
        }
    }

    /// <summary>
    /// Called by the main panel for each visible row. It lazily adds and initialises the item
    /// component once per row object, then dispatches on the element's runtime type. Arena rows get
    /// no position argument, while all other types get index + 1. An element of any other type
    /// leaves the row as it was.
    /// </summary>
    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement) {
        UIRankItemComponent uriComponment = go.GetComponent<UIRankItemComponent>();
        if (uriComponment == null) {
            uriComponment = go.AddComponent<UIRankItemComponent>();
            uriComponment.init();
        }

        if (dataElement is ArenaRankProperty)
        {
            uriComponment.SetData((ArenaRankProperty)dataElement);
        }
        else if (dataElement is LevelRankProperty)
        {
            uriComponment.SetData(index + 1, (LevelRankProperty)dataElement);
        }
        else if (dataElement is SpaceRankProperty)
        {
            uriComponment.SetData(index + 1, (SpaceRankProperty)dataElement);
        }
        else if (dataElement is TotalFightRankProperty)
        {
            uriComponment.SetData(index + 1, (TotalFightRankProperty)dataElement);
        }
        else if (dataElement is SingleFightRankProperty)
        {
            uriComponment.SetData(index + 1, (SingleFightRankProperty)dataElement);
        }
        else if (dataElement is CraftRankProperty)
        {
            uriComponment.SetData(index + 1, (CraftRankProperty)dataElement);
        }
        else if (dataElement is PopularRankProperty)
        {
            uriComponment.SetData(index + 1, (PopularRankProperty)dataElement);
        }
        else if (dataElement is WudaoFightRankProperty)
        {
            uriComponment.SetData(index + 1, (WudaoFightRankProperty)dataElement);
        }
        else if (dataElement is RoundFightRankProperty)
        {
            uriComponment.SetData(index + 1, (RoundFightRankProperty)dataElement);
        }
        else if (dataElement is FactionScoreRankProperty)
        {
            uriComponment.SetData(index + 1, (FactionScoreRankProperty)dataElement);
        }
        else if (dataElement is WBossExploitRankProperty)
        {
            uriComponment.SetData(index + 1, (WBossExploitRankProperty)dataElement);
        }
        else if (dataElement is WBossOnceMaxHarmRankProperty)
        {
            uriComponment.SetData(index + 1, (WBossOnceMaxHarmRankProperty)dataElement);
        }
    }

    #region RankData
    /// <summary>
    /// Arena replies differ from the others: the header is built from the local player's own
    /// properties and the list is bound whole, with no first element removed.
    /// </summary>
    public void UpDateArenaRankInfo(List<ArenaRankProperty> kList) {
        ShowMyArenaRankInfo(kList);
        // Stops every coroutine on this component, including an earlier InitDragPanel still
        // waiting on its yield, before binding the new list.
        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMyArenaRankInfo(List<ArenaRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        // The header shows the arena rank stored on the local player, not a value taken from the
        // reply.
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.Data(1330).Name, Player.LocalPlayer.Property.ArenaRank.Value));

        OutRankLabel.gameObject.SetActive(false);

        initMyView(Player.LocalPlayer.Property.FollowServantId.Value, (string)Player.LocalPlayer.Property.RoleName, (uint)Player.LocalPlayer.Property.Level.Value);

        RankLabel.text = Player.LocalPlayer.Property.ArenaRank.Value.ToString();
        myRankLb.text = myRankTitle + Player.LocalPlayer.Property.ArenaRank.Value.ToString();
        // Puts LevelLabel 10 units to the right of NameLabel's x plus its width. For example, a
        // name at x = -50 with width 120 puts the level at x = 80.
        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1330).Name, Player.LocalPlayer.Property.ArenaRank.Value);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(1220);
    }

    /// <summary>
    /// Order matters here. The header reads kList[0] first, and RemoveAt(0) then keeps that entry
    /// out of the scroll list. An empty list throws at kList[0].
    /// </summary>
    public void UpDateLevelRankInfo(int iRankValue, List<LevelRankProperty> kList) {
        ShowMyLevelRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMyLevelRankInfo(int iRankValue, List<LevelRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        // The header level comes from the first entry, while the hidden InfoLabel below uses the
        // local player's current level.
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.GetData(104520).Name,kList[0].PlayerLevel));
        // A rank above zero is printed after myRankTitle. Otherwise text 1516 is formatted with
        // the rank cap and RankContainer is hidden.
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
        }
        else {
            myRankLb.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.LevelRankMaxCount.Value);
            RankContainer.SetActive(false);
        }
        LevelRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);

        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1331).Name, Player.LocalPlayer.Property.Level.Value);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(1222);
    }

    public void UpDateTotalFightRankInfo(int iRankValue, List<TotalFightRankProperty> kList) {
        ShowMyTotalFightRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    /// <summary>
    /// Fills the one-line header with total fight power. If the reply's first entry carries zero,
    /// the value is summed locally instead. For example, 0 in the reply with servants at 1200 and
    /// 800 shows 2000.
    /// </summary>
    private void ShowMyTotalFightRankInfo(int iRankValue, List<TotalFightRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        int totalCombat = 0;
        if (kList[0].TotalFightPower != 0)
        {
            totalCombat = kList[0].TotalFightPower;
        }
        else {
            totalCombat = CalculateTotalCombat();
        }
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.Data(1332).Name, totalCombat));

        if (iRankValue > 0)
        {
            myRankLb.text = myRankTitle + iRankValue.ToString();
        }
        else {
            myRankLb.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.TotalFightRankMaxCount.Value);
            RankContainer.SetActive(false);
        }

        TotalFightRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);

        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1332).Name, property.TotalFightPower);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(1224);
    }

    /// <summary>
    /// Sums FightPower over the local player's servant list, skipping entries whose Property is
    /// null. An empty list gives 0.
    /// </summary>
    int CalculateCombat()
    {
        int combat = 0;
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; ++i)
        {
            ReceiveDataServantInPlayerProperty heroProperty = Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array[i].Property;
            if (heroProperty != null)
            {
                combat += heroProperty.FightPower.Value;
            }
        }
        return combat;
    }

    /// <summary>
    /// Follows the same remove-then-bind order as the other updates; iRankValue is not read here.
    /// </summary>
    public void UpDateSpaceRankInfo(int iRankValue, List<SpaceRankProperty> kList)
    {
        ShowMySpaceRankInfo();
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMySpaceRankInfo()
    {
    }

    public void UpDateSingleFightRankInfo(int iRankValue, List<SingleFightRankProperty> kList) {
        ShowMySingleFightRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    /// <summary>
    /// Uses the two-line header: the first line is the hero's name, the second that hero's fight
    /// power. The hero is found by TopFightHeroID, which is also passed to initMyView as the
    /// template id for the head icon.
    /// </summary>
    private void ShowMySingleFightRankInfo(int iRankValue, List<SingleFightRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style2);
        SingleFightRankProperty property = kList[0];
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(property.TopFightHeroID);
        updateMyInfo1And2(string.Format("{0}", hero.Name), string.Format(ViSealedDB<UITextStruct>.Data(1333).Name, property.HeroFightPower));
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
        }
        else {
            // Unlike the level and total-power cases, the unranked text here keeps the myRankTitle
            // prefix.
            myRankLb.text = myRankTitle + string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.SingleFightRankMaxCount.Value);
            RankContainer.SetActive(false);
        }
        initMyView(property.TopFightHeroID, property.PlayerName, property.PlayerLevel);
        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = hero.Name;
        Info2Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1333).Name, property.HeroFightPower);
        TipLabel.text = _GetTextName(1225);
    }

    public void UpDatePopularRankInfo(int iRankValue, List<PopularRankProperty> kList) {
        ShowMyPopularRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMyPopularRankInfo(int iRankValue, List<PopularRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        // The header value is the PlayerPolular field of the first entry, formatted with text
        // 1337.
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.Data(1337).Name, kList[0].PlayerPolular));
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
        }
        else {
            myRankLb.text = myRankTitle + string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.PopularRankMaxCount.Value);
            RankContainer.SetActive(false);
        }
        PopularRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);
        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1337).Name, property.PlayerPolular);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(1227);
    }

    public void UpDateCraftRankInfo(int iRankValue, List<CraftRankProperty> kList)
    {
        ShowMyCraftRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    /// <summary>
    /// Chooses the header layout from the data. With no reach time (ReachTime of zero or below) the
    /// date text stays empty and only the stage is shown in style1. Otherwise style2 shows stage
    /// and date.
    /// </summary>
    private void ShowMyCraftRankInfo(int iRankValue, List<CraftRankProperty> kList)
    {
        string lvText = string.Format(ViSealedDB<UITextStruct>.Data(1334).Name, kList[0].MaxCraftStage);
        string DateText = string.Empty;
        if (kList[0].ReachTime > 0)
        {
            DateTime time = ViTimerInstance.Date(kList[0].ReachTime);
            // Month and day are padded to two digits by D2, so month 3 and day 7 print as -03-07
            // after the year.
            DateText = string.Format(ViSealedDB<UITextStruct>.Data(1335).Name, string.Format("{0}-{1:D2}-{2:D2}", time.Year, time.Month, time.Day));
        }
        if (DateText.Equals(string.Empty))
        {
            ShowMyInfoStyle(myInfoStyle.style1);
            updateMyInfoLb(lvText);
        }
        else
        {
            ShowMyInfoStyle(myInfoStyle.style2);
            updateMyInfo1And2(lvText, DateText);
        }
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
        }
        else {
            myRankLb.text = myRankTitle + string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.CraftRankMaxCount.Value);
            RankContainer.SetActive(false);
        }
        CraftRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);

        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1334).Name, property.MaxCraftStage);
        // Repeats the same date formatting for the hidden Info2Label, clearing it when there is no
        // reach time.
        if (property.ReachTime > 0)
        {
            DateTime time = ViTimerInstance.Date(property.ReachTime);
            Info2Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1335).Name, string.Format("{0}-{1:D2}-{2:D2}", time.Year, time.Month, time.Day));
        }
        else
        {
            Info2Label.text = string.Empty;
        }
        TipLabel.text = _GetTextName(1226);
    }

    /// <summary>
    /// Same remove-then-bind order as the level update, for fight win counts.
    /// </summary>
    public void UpDateWudaoFightRankList(int iRankValue, List<WudaoFightRankProperty> kList)
    {
        ShowMyWudaoRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMyWudaoRankInfo(int iRankValue, List<WudaoFightRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.Data(1343).Name, kList[0].FightWinCount));
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
            // OutRankLabel is hidden on the ranked path only; HideForNewUIStyle has already hidden
            // it in any case.
            OutRankLabel.gameObject.SetActive(false);
        }
        else {
            myRankLb.text = myRankTitle + string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.WudaoRankMaxCount.Value);
            RankContainer.SetActive(false);
        }
        WudaoFightRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);

        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1343).Name, property.FightWinCount);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(1219);
    }

    /// <summary>
    /// Same remove-then-bind order, for round scores.
    /// </summary>
    public void UpDateRoundFightRankList(int iRankValue, List<RoundFightRankProperty> kList)
    {
        ShowMyRoundRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMyRoundRankInfo(int iRankValue, List<RoundFightRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.Data(1346).Name, kList[0].PlayerRoundScore));
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
            OutRankLabel.gameObject.SetActive(false);

        }
        else
        {
            myRankLb.text = myRankTitle + string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.RoundFightMaxCount.Value);
            RankContainer.SetActive(false);
        }
        RoundFightRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);

        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1346).Name, property.PlayerRoundScore);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(1218);
    }

    /// <summary>
    /// Same remove-then-bind order, for faction scores.
    /// </summary>
    public void UpDateFactionCopyRankList(int RankValue, List<FactionScoreRankProperty> FactionScoreRankList)
    {
        ShowMyFactionCopyRankInfo(RankValue, FactionScoreRankList);
        FactionScoreRankList.RemoveAt(0);
        StopAllCoroutines();
        StartCoroutine(InitDragPanel(FactionScoreRankList));
    }

    /// <summary>
    /// The header shows text 51519 followed by the first entry's faction name. initMyView is not
    /// called, so the head, name and level keep whatever an earlier reply set.
    /// </summary>
    private void ShowMyFactionCopyRankInfo(int iRankValue, List<FactionScoreRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        string guildName = ViSealedDB<UITextStruct>.Data(51519).Name + kList[0].FactionName;
        updateMyInfoLb(guildName);
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
            OutRankLabel.gameObject.SetActive(false);

        }
        else
        {
            // The unranked text is formatted with ConstValue.RoundFightMaxCount as its cap.
            myRankLb.text = myRankTitle + string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.RoundFightMaxCount.Value);
            RankContainer.SetActive(false);
        }

    }

    /// <summary>
    /// Although this is reached from a WS tab, the rows are bound to the main panel and the header
    /// uses style1.
    /// </summary>
    public void UpDateWBossExploitRankList(int iRankValue, List<WBossExploitRankProperty> kList)
    {
        ShowMyWBossExploitRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMyWBossExploitRankInfo(int iRankValue, List<WBossExploitRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        // The header formats the first entry's Exploit with text 3029.
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.Data(3029).Name, kList[0].Exploit));
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
            OutRankLabel.gameObject.SetActive(false);

        }
        else
        {
            myRankLb.text = myRankTitle + string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.WBossExploitRankMaxCount.Value);
            RankContainer.SetActive(false);
        }
        WBossExploitRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);

        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1346).Name, property.Exploit);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(3030);
    }

    /// <summary>
    /// Same flow as the exploit list, using each entry's OnceMaxHarm value.
    /// </summary>
    public void UpDateWBossOnceMaxHarmRankList(int iRankValue, List<WBossOnceMaxHarmRankProperty> kList)
    {
        ShowMyWBossOnceMaxHarmRankInfo(iRankValue, kList);
        kList.RemoveAt(0);

        StopAllCoroutines();
        StartCoroutine(InitDragPanel(kList));
    }

    private void ShowMyWBossOnceMaxHarmRankInfo(int iRankValue, List<WBossOnceMaxHarmRankProperty> kList)
    {
        ShowMyInfoStyle(myInfoStyle.style1);
        updateMyInfoLb(string.Format(ViSealedDB<UITextStruct>.Data(3029).Name, kList[0].OnceMaxHarm));
        if (iRankValue > 0)
        {
            RankLabel.text = iRankValue.ToString();
            myRankLb.text = myRankTitle + iRankValue.ToString();
            OutRankLabel.gameObject.SetActive(false);

        }
        else
        {
            // This unranked text has no myRankTitle prefix.
            myRankLb.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.WBossOnceMaxHarmRankMaxCount.Value);
            RankContainer.SetActive(false);
        }
        WBossOnceMaxHarmRankProperty property = kList[0];
        initMyView(property.ServantID, property.PlayerName, property.PlayerLevel);

        LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);

        InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1346).Name, property.OnceMaxHarm);
        Info2Label.text = string.Empty;
        TipLabel.text = _GetTextName(3031);
    }

    /// <summary>
    /// Builds the exploit-reward list from the id array with no server request. style3 must be
    /// applied first so that the WS panel is the visible one when it is bound.
    /// </summary>
    private void UpDateWBossRankReward()
    {
        ShowMyInfoStyle(myInfoStyle.style3);
        StopAllCoroutines();
        List<int> list = new List<int>();
        list.AddRange(GxRankIdList);
        StartCoroutine(InitDragPanel(list));
    }

    /// <summary>
    /// Same as the exploit-reward list, but using DmRankIdList for the once-reward tab.
    /// </summary>
    private void UpDateWBossDmRankReward()
    {
        ShowMyInfoStyle(myInfoStyle.style3);
        StopAllCoroutines();
        List<int> list = new List<int>();
        list.AddRange(DmRankIdList);
        StartCoroutine(InitDragPanel(list));
    }

    /// <summary>
    /// Sets the head icon, name and level. If HeadContainer already has a child, its first child's
    /// head component is reused. Otherwise a new item is created under the container at unit scale
    /// and zero local position, so repeated calls keep one head.
    /// </summary>
    private void initMyView(uint servantTemplateId, string playerName, uint playerLevel) {
        UICommonItemHeadComponent Component = null;

        if (HeadContainer.transform.childCount > 0) {
            Component = HeadContainer.transform.GetChild(0).transform.GetComponent<UICommonItemHeadComponent>();
        }
        // The id is looked up in the hero table, and the found hero's ID is what the head item
        // receives.
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(servantTemplateId);

        if (Component == null) {
            GameObject _instance = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
            _instance.transform.localScale = new Vector3(1, 1, 1);
            _instance.transform.localPosition = new Vector3(0, 0, 0);
            Component = _instance.GetComponent<UICommonItemHeadComponent>();
        }
        Component.SetData(GameItemType.GAME_ITEM_TYPE_HERO, hero.ID);

        NameLabel.text = playerName;
        // The level is shown as "Lv." followed by the number, so 45 becomes "Lv.45".
        LevelLabel.text = string.Format("Lv.{0}", playerLevel);
    }

    #endregion

    /// <summary>
    /// The back button asks the controller's parent to go back.
    /// </summary>
    public void _BackBtnOnClick(GameObject go) {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Sums FightPower over every entry of the local player's servant list, reached through
    /// LocalPlayerControler.Instance. An empty list gives 0. It is the fallback for a zero total in
    /// the total-power header.
    /// </summary>
    int CalculateTotalCombat()
    {
        int combat = 0;

        foreach (var heroProperty in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            combat += heroProperty.Property.FightPower.Value;
        }
        return combat;
    }
}
