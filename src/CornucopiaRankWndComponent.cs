/*
 * Shows the ranking window for the Cornucopia activity. A left pair of tabs picks the normal or
 * elite league, a right pair picks the live score ranking or the reward table, and tab clicks
 * redraw whichever scroll list the two picks point to. Ranking entries and the player's own rank
 * are read from the main Cornucopia window instance. Reward rows are filtered once from the reward
 * database in Awake. Lists are filled by coroutines after a short delay, and while the window is
 * enabled a countdown shows the time left in the activity, then hands over to a second countdown
 * for the period the ranking stays on show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CornucopiaRankWndComponent : BaseWinPanel
{
    #region Inspector
    public UILabel ContainerTitleLb;

    //聚宝盆活动倒计时
    [Header("聚宝盆活动倒计时")]
    public UILabel theActivityCDtimeLb;

    public GameObject RuleBtnObj;

    /// <summary>
    /// Filled by RefreshEscortRankList from the rank held by the main Cornucopia window for the
    /// league chosen on the left.
    /// </summary>
    public UILabel myRankLb;
    public UILabel myPowerLb;
    /// <summary>
    /// Hidden by RankShowCDtimeHandle once the activity is over and only the ranking is on show.
    /// </summary>
    public UILabel myScoreLb;

    public UILabel RankTitleLb;
    public UILabel RewardTitleLb;

    public UILabel TipsLb;

    #region 根节点
    //根节点
    [Header("根节点")]
    public GameObject ScoreRankRootObj;
    public GameObject RewardRankRootObj;
    #endregion

    #region 滚动视图
    //滚动视图
    [Header("滚动视图")]
    public UIDragPanelOptimise NormalAndEliteRankDragPanel;
    public UIDragPanelOptimise NormalAndEliteRankRewardDragPanel;
    #endregion

    public UITabContainerComponent _tabContainerComponentLeft;
    public UITabContainerComponent _tabContainerComponentRight;

    public UILabel tipsLb;
    public UIPanel theForBlackPanel;

    #endregion

    /// <summary>
    /// Tab descriptors built in the Init methods; each TabIndex equals its list position, which is
    /// what the enum casts in the click handlers compare against.
    /// </summary>
    private List<UITabContainerComponent.TabDataStruct> LeftTabList;
    private List<UITabContainerComponent.TabDataStruct> RightTabList;

    /// <summary>
    /// Reward rows split by RewardType in Awake: records with type 1001 go to the normal list and
    /// records with type 1002 go to the elite list.
    /// </summary>
    private List<RankRewardStruct> NormalRankRewardList = new List<RankRewardStruct>();
    private List<RankRewardStruct> EliteRankRewardList = new List<RankRewardStruct>();

    /// <summary>
    /// Values must match the TabIndex given to each left tab in InitLeftTabContainer, 0 for the
    /// first tab and 1 for the second.
    /// </summary>
    private enum CornucopiaLeftRankTabType : int
    {
        NormalRank = 0,
        EliteRank = 1,
    }

    /// <summary>
    /// Values must match the TabIndex given to each right tab in InitRightTabContainer.
    /// </summary>
    private enum CornucopiaRightRankTabType : int
    {
        ScoreRank = 0,
        RewardRank = 1,
    }

    void Awake()
    {
        ContainerTitleLb.text = _GetTextName(1234);
        tipsLb.text = _GetTextName(60018);
        RankTitleLb.text = _GetTextName(45038);
        RewardTitleLb.text = _GetTextName(103680);

        // The Count check keeps the database scan from adding the same rows twice if the lists are
        // already filled; one pass over the data per league picks out the matching reward type.
        if (NormalRankRewardList.Count == 0)
        {
            for (int i = 0; i < ViSealedDB<RankRewardStruct>.Datas.Count; i++)
            {
                RankRewardStruct dataStruct = ViSealedDB<RankRewardStruct>.Datas[i];
                if (dataStruct.RewardType.Value == 1001)
                {
                    NormalRankRewardList.Add(dataStruct);
                }
            }
        }

        if (EliteRankRewardList.Count == 0)
        {
            for (int i = 0; i < ViSealedDB<RankRewardStruct>.Datas.Count; i++)
            {
                RankRewardStruct dataStruct = ViSealedDB<RankRewardStruct>.Datas[i];
                if (dataStruct.RewardType.Value == 1002)
                {
                    EliteRankRewardList.Add(dataStruct);
                }
            }
        }

        // The right container is set up before the left one; _RightTabOnClick reads the left
        // container's CurrentSelectedTabIndex, and the left handler reads the right one.
        InitRightTabContainer();
        InitLeftTabContainer();
    }

    public override void Show()
    {
        base.Show();

        myPowerLb.text = _GetTextName(102480) + Player.LocalPlayer.Property.FightPower.Value;

        // Invoke looks the method up by its name string, so renaming RefreshEscortRankList
        // silently stops this delayed refresh from running.
        base.Invoke("RefreshEscortRankList", 0.2f);
    }

    private void InitLeftTabContainer()
    {
        _tabContainerComponentLeft.init(_LeftTabOnClick);
        LeftTabList = new List<UITabContainerComponent.TabDataStruct>();
        // Tab names come from consecutive text ids, so tab 0 uses 60013 and tab 1 uses 60014.
        int theTabNumber = 2;
        for (int i = 0; i < theTabNumber; i++)
        {
            UITabContainerComponent.TabDataStruct theData = new UITabContainerComponent.TabDataStruct();
            theData.SortIndex = i;
            theData.TabIndex = i;
            theData.TabName = _GetTextName(60013 + i);
            LeftTabList.Add(theData);
        }
        _tabContainerComponentLeft.SetData(LeftTabList, 0, true);

        // After SetData the last tab item, which is the elite tab, must have a child named
        // ScoreLimitLb; it is shown with the elite score threshold from ConstValue filled into the
        // format text.
        UILabel theNoZeroScoreLimitLb = _tabContainerComponentLeft.TabItems[theTabNumber - 1].transform.Find("ScoreLimitLb").GetComponent<UILabel>();
        theNoZeroScoreLimitLb.gameObject.SetActive(true);
        theNoZeroScoreLimitLb.text = string.Format(_GetTextName(60015), ConstValue.CornuCopiaEliteRankScore.Value);
    }

    /// <summary>
    /// Redraws the list for the newly chosen league on whichever right-hand panel is showing. Both
    /// ScoreRank branches call the same method, because RefreshEscortRankList and its coroutine
    /// read the left tab index themselves to pick the normal or elite list.
    /// </summary>
    private void _LeftTabOnClick(UITabContainerComponent component, UITabContainerComponent.TabDataStruct tabData)
    {
        component.UpdateTabSelectView(tabData);

        switch (tabData.TabIndex)
        {
            case (int)CornucopiaLeftRankTabType.NormalRank:
                if (_tabContainerComponentRight.CurrentSelectedTabIndex == (int)CornucopiaRightRankTabType.ScoreRank)
                {
                    RefreshEscortRankList();
                }
                else if (_tabContainerComponentRight.CurrentSelectedTabIndex == (int)CornucopiaRightRankTabType.RewardRank)
                {
                    RefreshRewardRankList(NormalRankRewardList);
                }
                break;
            case (int)CornucopiaLeftRankTabType.EliteRank:
                if (_tabContainerComponentRight.CurrentSelectedTabIndex == (int)CornucopiaRightRankTabType.ScoreRank)
                {
                    RefreshEscortRankList();
                }
                else if (_tabContainerComponentRight.CurrentSelectedTabIndex == (int)CornucopiaRightRankTabType.RewardRank)
                {
                    RefreshRewardRankList(EliteRankRewardList);
                }
                break;
        }
    }

    private void InitRightTabContainer()
    {
        _tabContainerComponentRight.init(_RightTabOnClick);
        RightTabList = new List<UITabContainerComponent.TabDataStruct>();
        int theTabNumber = 2;
        for (int i = 0; i < theTabNumber; i++)
        {
            UITabContainerComponent.TabDataStruct theData = new UITabContainerComponent.TabDataStruct();
            theData.SortIndex = i;
            theData.TabIndex = i;
            theData.TabName = _GetTextName(60023 + i);
            RightTabList.Add(theData);
        }
        _tabContainerComponentRight.SetData(RightTabList, 0, true);
    }

    private void _RightTabOnClick(UITabContainerComponent component, UITabContainerComponent.TabDataStruct tabData)
    {
        component.UpdateTabSelectView(tabData);

        // Hiding both roots first means a TabIndex matching neither enum value leaves both panels
        // hidden.
        ScoreRankRootObj.SetActive(false);
        RewardRankRootObj.SetActive(false);

        switch (tabData.TabIndex)
        {
            case (int)CornucopiaRightRankTabType.ScoreRank:
                ScoreRankRootObj.SetActive(true);
                RefreshEscortRankList();
                break;
            case (int)CornucopiaRightRankTabType.RewardRank:
                RewardRankRootObj.SetActive(true);
                // The reward table depends on the league, so the left container's selection picks
                // the normal or elite reward list.
                if (_tabContainerComponentLeft.CurrentSelectedTabIndex == (int)CornucopiaLeftRankTabType.NormalRank)
                {
                    RefreshRewardRankList(NormalRankRewardList);
                }
                else if (_tabContainerComponentLeft.CurrentSelectedTabIndex == (int)CornucopiaLeftRankTabType.EliteRank)
                {
                    RefreshRewardRankList(EliteRankRewardList);
                }
                break;
        }
    }

    /// <summary>
    /// Fills the reward scroll panel with the given list after a 0.1 second delay; the callback
    /// below binds each visible row.
    /// </summary>
    private void RefreshRewardRankList(List<RankRewardStruct> list)
    {
        StartCoroutine(DelayRefreshRewardRankList(list));
    }

    IEnumerator DelayRefreshRewardRankList(List<RankRewardStruct> list)
    {
        yield return new WaitForSeconds(0.1f);

        string currentRankType = string.Empty;
        NormalAndEliteRankRewardDragPanel.Begin<RankRewardStruct>(list,
                                             _OnRefreshRewardRankCallback, 7, currentRankType);
    }
    /// <summary>
    /// Called by the drag panel for each row it lays out; the row object must carry a
    /// RewardEscortRankItem, and data that is not a RankRewardStruct is ignored.
    /// </summary>
    void _OnRefreshRewardRankCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        RewardEscortRankItem rankItem = go.GetComponent<RewardEscortRankItem>();
        if (dataElement is RankRewardStruct)
        {
            rankItem.SetData((RankRewardStruct)dataElement, index);
        }
    }

    /// <summary>
    /// Writes the player's rank and score labels, then refills the score ranking list. A stored
    /// rank of 0 is taken as "not ranked": the normal league shows a format text filled with 50,
    /// and the elite league shows a separate text. For example, a normal rank of 12 shows the rank
    /// prefix text followed by 12.
    /// </summary>
    private void RefreshEscortRankList()
    {
        int myNormalRank = AllWndInstance.Instance.UICornucopiaWndInstance.MyRankValue;
        int myEliteRank = AllWndInstance.Instance.UICornucopiaWndInstance.MyRankValueInElite;
        string showRankStr = string.Empty;

        if (_tabContainerComponentLeft.CurrentSelectedTabIndex == 0)
        {
            if (myNormalRank == 0)
            {
                showRankStr = _GetTextName(104510) + string.Format(_GetTextName(45042), 50);
            }
            else
            {
                showRankStr = _GetTextName(104510) + myNormalRank;
            }
        }
        else
        {
            if (myEliteRank == 0)
            {
                showRankStr = _GetTextName(100760);
            }
            else
            {
                showRankStr = _GetTextName(104510) + myEliteRank;
            }
        }

        myRankLb.text = showRankStr;
        myScoreLb.text = string.Format(_GetTextName(267), Player.LocalPlayer.Property.CornucopiaScore.Value);

        StopCoroutine(DelayRefreshEscortRankList());
        // Unity cannot start a coroutine on an inactive GameObject, so the list is only rebuilt
        // while the window is active in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayRefreshEscortRankList());
        }
    }

    /// <summary>
    /// The normal or elite list is chosen from the left tab when the coroutine starts, before any
    /// waiting, so a later tab change is served by its own refresh call. The coroutine then waits
    /// while the object is inactive and another 0.1 second before handing the list to the drag
    /// panel.
    /// </summary>
    IEnumerator DelayRefreshEscortRankList()
    {
        List<CornucopiaRankProperty> theList = _tabContainerComponentLeft.CurrentSelectedTabIndex == 0 ? AllWndInstance.Instance.UICornucopiaWndInstance.CornucopiaRankNormalList : AllWndInstance.Instance.UICornucopiaWndInstance.CornucopiaRankEliteList;

        while (!gameObject.activeInHierarchy)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.1f);

        string currentRankType = string.Empty;
        NormalAndEliteRankDragPanel.Begin<CornucopiaRankProperty>(theList,
                                             _OnRefreshScoreRankItemCallback, 3, currentRankType);
    }

    /// <summary>
    /// Binds one score ranking row; the row object must carry an EscortRankItem, and data that is
    /// not a CornucopiaRankProperty is ignored.
    /// </summary>
    void _OnRefreshScoreRankItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        EscortRankItem rankItem = go.GetComponent<EscortRankItem>();
        if (dataElement is CornucopiaRankProperty)
        {
            rankItem.SetData((CornucopiaRankProperty)dataElement, index);
        }
    }

    /// <summary>
    /// Steps back through the parent of this window's controller; nothing happens if either
    /// controller is null.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        if (_GetController() != null)
        {
            ViewController controller = _GetController().GetParent();
            if (controller != null)
            {
                controller.Back();
            }
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(RuleBtnObj).onClick = delegate (GameObject go)
        {
            // The rule window is popped first and its instance then gets four text ids and a flag.
            _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
            AllWndInstance.Instance.RuleViewWndInstance.SetData(60040, 60041, 60046, true);
        };
    }

    /// <summary>
    /// Picks which countdown to run: if the main Cornucopia window reports the activity has ended
    /// but the ranking is still on show, only the rank countdown starts; otherwise the activity
    /// countdown runs and later starts the rank one itself.
    /// </summary>
    void OnEnable()
    {
        if (gameObject.activeInHierarchy)
        {
            if (AllWndInstance.Instance.UICornucopiaWndInstance.IsOutEndTimeAndInClearRankTime())
            {
                StartCoroutine(RankShowCDtimeHandle());
            }
            else
            {
                StartCoroutine(ActivityCDtimeHandle());
            }
        }
    }

    void OnDisable()
    {
        StopCoroutine(ActivityCDtimeHandle());
        StopCoroutine(RankShowCDtimeHandle());
    }

    IEnumerator ActivityCDtimeHandle()
    {
        yield return null;
        // End time and server time are both divided by 100, so the two are compared on the same
        // scale. If the end time comes out at 0 or below, the coroutine ends without touching the
        // label.
        long theEndTimeSeconds = AllWndInstance.Instance.UICornucopiaWndInstance.theData.EndTime / 100L;
        if (theEndTimeSeconds > 0)
        {
            while (true)
            {
                int currTimeSeconds = (int)(ViTimerInstance.ServerTime / 100ul);
                long theCDTotalSeconds = theEndTimeSeconds - currTimeSeconds;

                float waitSeconds = 1.0f;

                if (theCDTotalSeconds > 0)
                {
                    // Splits the remaining seconds into days, hours, minutes and seconds. With an
                    // hour of 3600 seconds and a 24-hour day, 90061 seconds gives 1 day, 1 hour, 1
                    // minute and 1 second.
                    long theDay = theCDTotalSeconds / TimeConstValue.SECOND_PER_HOUR / TimeConstValue.HOUR_PER_DAY;
                    long theRemainHour = (theCDTotalSeconds - theDay * TimeConstValue.SECOND_PER_HOUR * TimeConstValue.HOUR_PER_DAY) / TimeConstValue.SECOND_PER_HOUR;
                    long theRemainMinute = (theCDTotalSeconds - theDay * TimeConstValue.SECOND_PER_HOUR * TimeConstValue.HOUR_PER_DAY - theRemainHour * TimeConstValue.SECOND_PER_HOUR) / TimeConstValue.SECOND_PER_MINUTE;
                    long theRemainSeconds = theCDTotalSeconds - theDay * TimeConstValue.SECOND_PER_HOUR * TimeConstValue.HOUR_PER_DAY - theRemainHour * TimeConstValue.SECOND_PER_HOUR - theRemainMinute * TimeConstValue.SECOND_PER_MINUTE;

                    waitSeconds = theCDTotalSeconds;
                    string theRemainHourStr = theRemainHour > 0 ? string.Format(_GetTextName(60031), theRemainHour) : string.Empty;
                    // Only the two largest units are shown. With days left, the label shows days
                    // plus hours, and hours are omitted when 0. Under a day, it shows hours (when
                    // above 0) plus minutes. Under a minute, it shows seconds only.
                    if (theDay > 0)
                    {
                        string theRemainStr = string.Format(_GetTextName(60032), theDay) + theRemainHourStr;
                        theActivityCDtimeLb.text = string.Format(_GetTextName(60026), _GetTextName(60019), theRemainStr);
                    }
                    else if (theRemainHour > 0 || theRemainMinute > 0)
                    {
                        string theRemainStr = theRemainHourStr + string.Format(_GetTextName(60030), theRemainMinute);
                        theActivityCDtimeLb.text = string.Format(_GetTextName(60026), _GetTextName(60019), theRemainStr);
                    }
                    else if (theRemainMinute <= 0 && theRemainSeconds > 0)
                    {
                        string theRemainStr = string.Format(_GetTextName(60029), theRemainSeconds);
                        theActivityCDtimeLb.text = string.Format(_GetTextName(60026), _GetTextName(60019), theRemainStr);
                    }

                    waitSeconds = 1.0f;
                }
                else if (theCDTotalSeconds <= 0)
                {
                    // When the activity time runs out, the rank show countdown takes over the
                    // label and this coroutine ends.
                    StartCoroutine(RankShowCDtimeHandle());
                    yield break;
                }

                // The label is refreshed once per second.
                yield return new WaitForSeconds(waitSeconds);
            }
        }
    }

    IEnumerator RankShowCDtimeHandle()
    {
        yield return null;
        // The ranking stays on show for CornucopiaRankTime past the activity end, also scaled down
        // by 100. For example, an end time of 500000 and a rank time of 8640000 give 5000 + 86400
        // = 91400.
        long showEndTimeSeconds = (AllWndInstance.Instance.UICornucopiaWndInstance.theData.EndTime / 100L) + (ConstValue.CornuCopiaRankTime.Value / 100);
        // Swaps the tip text for the ranking phase and hides the score label, since scores no
        // longer change.
        tipsLb.text = _GetTextName(60027);
        myScoreLb.gameObject.SetActive(false);
        if (showEndTimeSeconds > 0)
        {
            while (true)
            {
                int currTimeSeconds = (int)(ViTimerInstance.ServerTime / 100ul);
                long showCDTotalSeconds = showEndTimeSeconds - currTimeSeconds;

                float waitSeconds = 1.0f;

                // Uses the same day, hour, minute and second split and display rules as the
                // activity countdown, with text 60028 in place of 60019. Once the time reaches 0
                // the label keeps its last text and the loop keeps polling each second.
                if (showCDTotalSeconds > 0)
                {
                    long showDay = showCDTotalSeconds / TimeConstValue.SECOND_PER_HOUR / TimeConstValue.HOUR_PER_DAY;
                    long showRemainHour = (showCDTotalSeconds - showDay * TimeConstValue.SECOND_PER_HOUR * TimeConstValue.HOUR_PER_DAY) / TimeConstValue.SECOND_PER_HOUR;
                    long showRemainMinute = (showCDTotalSeconds - showDay * TimeConstValue.SECOND_PER_HOUR * TimeConstValue.HOUR_PER_DAY - showRemainHour * TimeConstValue.SECOND_PER_HOUR) / TimeConstValue.SECOND_PER_MINUTE;
                    long showRemainSeconds = showCDTotalSeconds - showDay * TimeConstValue.SECOND_PER_HOUR * TimeConstValue.HOUR_PER_DAY - showRemainHour * TimeConstValue.SECOND_PER_HOUR - showRemainMinute * TimeConstValue.SECOND_PER_MINUTE;

                    waitSeconds = showCDTotalSeconds;
                    string showRemainHourStr = showRemainHour > 0 ? string.Format(_GetTextName(60031), showRemainHour) : string.Empty;
                    if (showDay > 0)
                    {
                        string showRemainStr = string.Format(_GetTextName(60032), showDay) + showRemainHourStr;
                        theActivityCDtimeLb.text = string.Format(_GetTextName(60026), _GetTextName(60028), showRemainStr);
                    }
                    else if (showRemainHour > 0 || showRemainMinute > 0)
                    {
                        string showRemainStr = showRemainHourStr + string.Format(_GetTextName(60030), showRemainMinute);
                        theActivityCDtimeLb.text = string.Format(_GetTextName(60026), _GetTextName(60028), showRemainStr);
                    }
                    else if (showRemainMinute <= 0 && showRemainSeconds > 0)
                    {
                        string showRemainStr = string.Format(_GetTextName(60029), showRemainSeconds);
                        theActivityCDtimeLb.text = string.Format(_GetTextName(60026), _GetTextName(60028), showRemainStr);
                    }

                    waitSeconds = 1.0f;
                }

                yield return new WaitForSeconds(waitSeconds);
            }
        }
    }
}
