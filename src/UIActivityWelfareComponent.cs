/*
 * Runs the activity and welfare panel: a scrolling column of tabs built from
 * ActivityManager.Instance.listTabData, and one content area under AnchorCenter/Activity.
 * Selecting a tab loads that activity's prefab the first time and keeps it in the tab data's comp.
 * Each selection calls Init and Show on it, hides the previous one, marks the tab as read on the
 * welfare window and updates its red-dot tip. _selectData is the state shared across Refresh, Show
 * and switchTab. The tip-refresh and rank-update methods let outside code reach tab items and
 * loaded activity content after data changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIActivityWelfareComponent : BaseSubPanelComp
{
    /// <summary>
    /// Returns at once for null or for the tab already selected, so calling it again with the
    /// current tab does nothing. The previous content is hidden before the new one loads. If config
    /// lookup or prefab creation fails, the method returns with _selectData left unchanged.
    /// </summary>
    void switchTab(ActivityTabData d)
    {
        if (d == null || d == _selectData)
            return;

        d.isSelect = true;
        if (_selectData != null && _selectData.comp != null)
        {
            _selectData.comp.Hide();
        }
        if (d.comp == null)
        {
            //活动特殊处理
            if (d.ahp.AccumulateType > 0)
            {
                AccumulateActivityClientConfigStruct config  = ViSealedDB<AccumulateActivityClientConfigStruct>.Data(d.ahp.AccumulateType);
                GameObject obj = ResourceModule.LoadGameObject(config.UIPrefabName, ResType.T_DynamicUIPrefab);
                obj.transform.parent = this.transform.Find("AnchorCenter/Activity");
                obj.transform.localPosition = new Vector3(0, 0, 0);
                obj.transform.localScale = new Vector3(1, 1, 1);
                obj.name = config.UIPrefabName;
                d.comp = obj.GetComponent<ActivityScriptManager>();
            }
            else
            {
                ActivityUIConfigStruct config = ActivityManager.Instance.GetUIConfig(d.type);
                if (config == null)
                    return;
                d.comp = createActivityComp(config);
                if (d.comp == null)
                    return;
            }
        }
        // Init runs on every selection, not only on first load, so cached content is rebuilt from
        // the tab data each time it is shown.
        d.comp.Init(d);
        d.comp.Show();
        _selectData = d;
        AllWndInstance.Instance.ActivityWelfareInstance.AddReadActivity(_selectData);

        // Only active tab items are searched, since GetComponentsInChildren skips inactive objects
        // by default. Only the first item bound to this data is updated.
        ActivityTabItem[] items = gridActivity.GetComponentsInChildren<ActivityTabItem>();
        foreach (ActivityTabItem item in items)
        {
            if (item != null && item.data == d)
            {
                item.showTip = ActivityManager.Instance.CheckTipState(d);
                break;
            }
        }
    }

    List<ActivityTabData> listCurrentActivity
    {
        get { return ActivityManager.Instance.listTabData; }
    }

    /// <summary>
    /// Returns null and logs an error when the configured prefab name is empty or the load fails.
    /// On success the object is renamed to the prefab name plus the suffix from GetShowPrefabName.
    /// The rank update methods below find their content by names built this way, for example a
    /// "level" suffix for the level egg type.
    /// </summary>
    ActivityScriptManager createActivityComp(ActivityUIConfigStruct uiConfig)
    {
        if (!string.IsNullOrEmpty(uiConfig.UIPrefabName))
        {
            GameObject prefab = ResourceModule.LoadGameObject(uiConfig.UIPrefabName, ResType.T_DynamicUIPrefab);

            if (prefab != null)
            {
                prefab.transform.parent = this.transform.Find("AnchorCenter/Activity");
                prefab.transform.localPosition = new Vector3(0, 0, 0);
                prefab.transform.localScale = new Vector3(1, 1, 1);

                ActivityScriptManager manager = prefab.GetComponent<ActivityScriptManager>();
				manager.mType = uiConfig.ActionType.Value;
                manager.mPrefabName = uiConfig.UIPrefabName + GetShowPrefabName((int)uiConfig.ActionType);
                prefab.name = manager.mPrefabName;

                return manager;
            }
            else
            {
                HayDebug.LogError("ResourceModule.LoadGameObject fail!");
                return null;
            }
        }
        else
        {
            HayDebug.LogError("the given UIPrefabName string is null or empty,please check the [ActivityUIConfigStruct] config!");
            return null;
        }
    }

    /// <summary>
    /// The selected activity content is shown again along with the panel, so returning to the
    /// window restores the last open tab.
    /// </summary>
    public override void Show()
    {
        base.Show();
        if (_selectData != null && _selectData.comp != null)
        {
            _selectData.comp.Show();
        }
    }

    #region bind
    public UIDragPanelOptimise _dragPanel;

    public UIGrid gridActivity;

    private ActivityTabData _selectData;


	public GameObject selectedBG;
	/// <summary>
	/// Tab-related settings assigned here and in Refresh; none of the methods here read them.
	/// </summary>
	protected int mMaxTabNum = 4;
    #endregion

    public GameObject prefabTabItem = null;
    public int mLastIndex = -1;

    /// <summary>
    /// Skips everything when the controller is already initialised, so bindings and the first
    /// refresh happen once. A pending "go to activity" delegate on the welfare window takes the
    /// place of the default refresh. It runs once and is then cleared.
    /// </summary>
    public override void AddReference()
    {
        if (_GetController() != null && _GetController().IsInit)
            return;

        base.AddReference();

        _dragPanel = transform.Find("AnchorCenter/PagePanel").GetComponent<UIDragPanelOptimise>();
        gridActivity = transform.Find("AnchorCenter/PagePanel/Grid").GetComponent<UIGrid>();
        prefabTabItem = transform.Find("AnchorCenter/PagePanel/TabItem").gameObject;

        if (AllWndInstance.Instance.ActivityWelfareInstance._onActivityNeedShow != null)
        {
            AllWndInstance.Instance.ActivityWelfareInstance._onActivityNeedShow();
            AllWndInstance.Instance.ActivityWelfareInstance.ClearGoToNeedActivityDele();
        }
        else
        {
            Refresh(0f, AllWndInstance.Instance.ActivityWelfareInstance.bResetTab);
        }
        
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }


    /// <summary>
    /// Tab items in listTabData order, rebuilt by createTabs. MoveToTab uses an item's position in
    /// this list to work out where to scroll.
    /// </summary>
    List<ActivityTabItem> TabItems = new List<ActivityTabItem>();

    /// <summary>
    /// Like the other tip refreshers, this scans only active tab items and stops at the first whose
    /// data matches. A match here means the tab's type equals t.
    /// </summary>
    public void RefreshTipStateByType(OperatorActionType t)
    {
        ActivityTabItem[] tabItems = gridActivity.GetComponentsInChildren<ActivityTabItem>();
        int len = tabItems.Length;
        if (len <= 0)
        {
            return;
        }

        for (int i = 0; i < len; i++)
        {
            ActivityTabItem item = tabItems[i];
            if (item != null)
            {
                ActivityTabData d = item.data;
                if (d != null)
                {
                    if (d.type == t)
                    {
                        item.showTip = ActivityManager.Instance.CheckTipState(d);
                        break;
                    }
                }
            }
        }
    }

    public void RefreshAccumulateTipState(uint accumulateType, uint actionId)
    {
        ActivityTabItem[] tabItems = gridActivity.GetComponentsInChildren<ActivityTabItem>();
        foreach (ActivityTabItem item in tabItems)
        {
            if (item != null)
            {
                ActivityTabData d = item.data;
                if (d != null)
                {
                    // A tab matches only when both its action ID and its accumulate type agree
                    // with the arguments.
                    if (d.ahp.ID == actionId)
                    {
                        if (d.ahp.AccumulateType == accumulateType)
                        {
                            item.showTip = ActivityManager.Instance.CheckTipState(d);
                            break;
                        }
                    }
                }
            }
        }
    }


	public void RefreshWXShareTipState()
	{
		ActivityTabItem[] tabItems = gridActivity.GetComponentsInChildren<ActivityTabItem>();
		foreach (ActivityTabItem item in tabItems)
		{
			if (item != null)
			{
				ActivityTabData d = item.data;
				if (d != null)
				{
					if ((int)d.oas.ActionType == (int)ActionType.ACTION_WX_REWARD)
					{
						item.showTip = ActivityManager.Instance.CheckTipState(d);
						break;
					}
				}
			}
		}
	}

    /// <summary>
    /// Tabs are rebuilt first so every data entry has a bound item. A selection that is already
    /// kept is passed to switchTab, which treats it as current and leaves it as it is. With no
    /// selection, the first tab in the list is opened.
    /// </summary>
    public void Refresh(float scroolValue = 0, bool resetLastIndex = false)
    {
        if (resetLastIndex)
        {
            mLastIndex = 0;
        }

        createTabs(ActivityManager.Instance.listTabData);

        if (_selectData != null)
        {
            switchTab(_selectData);
        }
        else if (ActivityManager.Instance.listTabData.Count > 0)
        {
            switchTab(ActivityManager.Instance.listTabData[0]);
        }
    }

    /// <summary>
    /// Existing tab views, inactive ones included, are reused in hierarchy order. New ones are
    /// cloned from prefabTabItem only for extra data, and surplus views are hidden. Example: 5
    /// existing views and 3 entries reuse views 0 to 2 and hide views 3 and 4.
    /// </summary>
    void createTabs(List<ActivityTabData> list)
    {
        TabItems.Clear();
        GameObject contain = gridActivity.gameObject;
        ActivityTabTemplateView[] items = gridActivity.GetComponentsInChildren<ActivityTabTemplateView>(true);
        int itemCount = items.Length;
        int dataCount = list.Count;
        for (int i = 0; i < dataCount; ++i)
        {
            GameObject tabObj;
            if (i < itemCount)
            {
                tabObj = items[i].gameObject;
            }
            else
            {
                tabObj = NGUITools.AddChild(contain, prefabTabItem);
            }

            NGUITools.SetActive(tabObj, true);
            ActivityTabData item = list[i];
            ActivityTabItem actTab = tabObj.GetComponent<ActivityTabItem>();
            actTab.data = item;

            UIEventListener.Get(tabObj).onClick = _TabOnClick;
            TabItems.Add(actTab);

        }
        for (int i = dataCount; i < itemCount; ++i)
        {
            NGUITools.SetActive(items[i].gameObject, false);
        }
    }

    /// <summary>
    /// The GameObject is the tab item that createTabs bound to its data.
    /// </summary>
    public void _TabOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonUISound.COMMON_UI_SOUND_CLICK_A], 150, 1f);

        ActivityTabItem tabItem = go.GetComponent<ActivityTabItem>();
        switchTab(tabItem.data);
    }


    /// <summary>
    /// Tabs are rebuilt before searching so TabItems matches the current list when MoveToTab runs.
    /// Only the first tab of the given type is selected and scrolled to.
    /// </summary>
    public void switchTab(OperatorActionType type)
    {
        createTabs(ActivityManager.Instance.listTabData);

        for (int i = 0, count = listCurrentActivity.Count; i < count; i++)
        {
            if (listCurrentActivity[i].type == type)
            {
                switchTab(listCurrentActivity[i]);
                StartCoroutine(MoveToTab(type));
                break;
            }
        }
    }

    /// <summary>
    /// The 0.3 second wait comes before the scroll position is read. The target y is index times
    /// item height minus half a height. Example: index 3 with an 80-pixel background gives 3*80-40
    /// = 200. SpringPanel then moves the scroll view there at strength 6.
    /// </summary>
    IEnumerator MoveToTab(OperatorActionType type)
    {
        yield return new WaitForSeconds(0.3f);

        UIScrollView theScrollView = _dragPanel.GetComponent<UIScrollView>();
        int theTabItemIndex = TabItems.FindIndex((ActivityTabItem tabItem) =>
        {
            return tabItem.data.type == type;
        });

        float thePosX = theScrollView.transform.localPosition.x;
        int thePosY = Mathf.CeilToInt(theTabItemIndex / 1) * TabItems[theTabItemIndex].Bg.height;
        thePosY -= TabItems[theTabItemIndex].Bg.height / 2;

        Vector3 theTargetPos = new Vector3(thePosX, thePosY, 0);
        SpringPanel sp = SpringPanel.Begin(theScrollView.gameObject, theTargetPos, 6.0f);
    }

    /// <summary>
    /// Closes the panel, steps the parent controller back, then plays the close sound. The go
    /// argument is not read, so a null button is accepted.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonUISound.COMMON_UI_SOUND_CLOSEWND_B], 150, 1f);
    }

    /// <summary>
    /// Releases the content of every activity loaded so far in the current list, then every active
    /// tab item.
    /// </summary>
    public void ClearEventList()
    {
        foreach (ActivityTabData d in listCurrentActivity)
        {
            if (d.comp != null)
                d.comp.Release();
        }

        ActivityTabItem[] tabItems = gridActivity.GetComponentsInChildren<ActivityTabItem>();
        for (int i = 0; i < tabItems.Length; ++i)
        {
            tabItems[i].Release();
        }
    }


    /// <summary>
    /// Only the five race-dragon action types get a suffix; any other type gets an empty string, so
    /// its object name equals the configured prefab name.
    /// </summary>
    private string GetShowPrefabName(int Type)
    {
        string prefabName = string.Empty;
        switch (Type)
        {
            case (int)ActionType.ACTION_RACE_DRAGON_LEVEL_EGG:
                prefabName = "level";
                break;
            case (int)ActionType.ACTION_RACE_DRAGON_FIGHTPOWER_EGG:
                prefabName = "fightpower";
                break;
            case (int)ActionType.ACTION_RACE_DRAGON_CRAFT_EGG:
                prefabName = "craft";
                break;
            case (int)ActionType.ACTION_RACE_DRAGON_WUDAO_CONTEST:
                prefabName = "wudaohui";
                break;
            case (int)ActionType.ACTION_RACE_DRAGON_ROUND_FIGHT_CONTEST:
                prefabName = "round";
                break;
        }
        return prefabName;
    }

    /// <summary>
    /// Each rank updater finds its content by a fixed child path under AnchorCenter/Activity. It
    /// passes the rank value and list on only when that child carries the expected rank component.
    /// </summary>
    public void UpdateActivityLevelRankInfo(int iRankValue, List<LevelRankProperty> kList)
    {
        GameObject rankObj = transform.Find("AnchorCenter/Activity/Activity_RankRewardlevel").gameObject;
        if (rankObj != null)
        {
            ActivityRankComp rankComp = rankObj.GetComponent<ActivityRankComp>();
            if (rankComp != null)
            {
                rankComp.UpdateActivityLevelRankInfo(iRankValue, kList);
            }
        }
    }

    public void UpdateActivityTotalFightRankInfo(int iRankValue, List<TotalFightRankProperty> kList)
    {
        GameObject rankObj = transform.Find("AnchorCenter/Activity/Activity_RankRewardfightpower").gameObject;
        if (rankObj != null)
        {
            ActivityRankComp rankComp = rankObj.GetComponent<ActivityRankComp>();
            if (rankComp != null)
            {
                rankComp.UpdateActivityTotalFightRankInfo(iRankValue, kList);
            }
        }
    }

    public void UpdateActivityCraftRankInfo(int iRankValue, List<CraftRankProperty> kList)
    {
        GameObject rankObj = transform.Find("AnchorCenter/Activity/Activity_RankRewardcraft").gameObject;
        if (rankObj != null)
        {
            ActivityRankComp rankComp = rankObj.GetComponent<ActivityRankComp>();
            if (rankComp != null)
            {
                rankComp.UpdateActivityCraftRankInfo(iRankValue, kList);
            }
        }
    }

    public void UpdateActivityRoundFightRankList(int iRankValue, List<RoundFightRankProperty> kList)
    {
        GameObject rankObj = transform.Find("AnchorCenter/Activity/Activity_RankRewardround").gameObject;
        if (rankObj != null)
        {
            ActivityRankComp rankComp = rankObj.GetComponent<ActivityRankComp>();
            if (rankComp != null)
            {
                rankComp.UpdateActivityRoundFightRankList(iRankValue, kList);
            }
        }
    }

    public void UpdateActivityWudaoFightRankList(int iRankValue, List<WudaoFightRankProperty> kList)
    {
        GameObject rankObj = transform.Find("AnchorCenter/Activity/Activity_RankRewardwudaohui").gameObject;
        if (rankObj != null)
        {
            ActivityRankComp rankComp = rankObj.GetComponent<ActivityRankComp>();
            if (rankComp != null)
            {
                rankComp.UpdateActivityWudaoFightRankList(iRankValue, kList);
            }
        }
    }
    
    public void UpdateActivityVIPRankList(int iRankValue, List<RechargeRankProperty> kList)
    {
        GameObject rankObj = transform.Find("AnchorCenter/Activity/Activity_VIPRankReward").gameObject;
        if (rankObj != null)
        {
            ActivityVIPRankComp rankComp = rankObj.GetComponent<ActivityVIPRankComp>();
            if (rankComp != null)
            {
				rankComp.UpdateActivityVIPRankList(iRankValue, kList);
            }
        }
    }

	/// <summary>
	/// The VIP tip child is popped on the welfare window before its data is set to the gold tip
	/// type.
	/// </summary>
	public void SwitchToGoldTip(int targetVipLevel, int gold)
	{
		AllWndInstance.Instance.ActivityWelfareInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, targetVipLevel, gold);
	}
}
