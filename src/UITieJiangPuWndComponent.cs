
/*
 * Hosts the four TieJiang panels (HeCheng, FenJie, TiLian, LianHun) under one window and switches
 * between them through a tab container. AddReference resolves the panels and builds the tabs once.
 * _TabOnClick, which switchToTab also uses, checks the level gate and then assigns ShowState,
 * whose setter shows one panel and hides the rest. An item-list subscription sets
 * itemListHasUpdate and refreshes the red dot on the HeCheng tab. UpDateHeChengPanelView later
 * clears that flag, rebuilding the HeCheng panel if it is showing. Melt and exchange server
 * responses are forwarded only to the panel that is active in the hierarchy.
 */
using UnityEngine;

using System.Collections.Generic;

public class UITieJiangPuWndComponent : BaseWinPanel
{
    private UITieJiangFenJiePanelComponent fenJiePanelComponent;//分解面板UI组件
    private UITieJiangHeChengPanelComponent heChengPanelComponent;//合成面板UI组件
    private UITieJiangTiLianPanelComponent tiLianPanelComponent;//提炼面板
    private UITieJiangLianHunPanelComponent lianHunPanelComponent;
    private UITabContainerComponent tabContainerComponent;//UI tab组件

    private GameObject EquipClipTabPoint = null;

    /// <summary>
    /// Tab identifiers; each member's int value serves as both the tab's TabIndex and its
    /// SortIndex, and None (0) means no tab is chosen.
    /// </summary>
    public enum TIJIANGPU_SHOW_STATE
    {
        None = 0,
        TIJIANGPU_HECHENG,          //合成
        TIJIANGPU_FENJIE,           //分解
        TIJIANGPU_TILIAN,           //提炼精石
        TIJIANGPU_LIANHUN,          //炼灵石
    }

    private UILabel LabelTitle;

    /// <summary>
    /// Guards AddReference so panels and the tab container are set up only once per instance.
    /// </summary>
    private bool isInit = false;
    public override void AddReference()
    {
        // A second call returns here, so AddComponent on the tab container can never add a
        // duplicate.
        if (isInit)
        {
            return;
        }
        isInit = true;

        base.AddReference();

        // 合成面板 
        GameObject go_heCheng = this.transform.Find("AnchorCenter/HeChengPanel").gameObject;
        heChengPanelComponent = go_heCheng.GetComponent<UITieJiangHeChengPanelComponent>();
        // A panel component already on the prefab is reused without calling init; init runs only
        // on a component added here.
        if (heChengPanelComponent == null)
        {
            heChengPanelComponent = go_heCheng.AddComponent<UITieJiangHeChengPanelComponent>();
            heChengPanelComponent.init();
        }

        //分解面板
        GameObject go_fenjie = this.transform.Find("AnchorCenter/FenJiePanel").gameObject;
        fenJiePanelComponent = go_fenjie.GetComponent<UITieJiangFenJiePanelComponent>();
        if (fenJiePanelComponent == null)
        {
            fenJiePanelComponent = go_fenjie.AddComponent<UITieJiangFenJiePanelComponent>();
            fenJiePanelComponent.init();
        }

        GameObject go_tilian = this.transform.Find("AnchorCenter/TiLianPanel").gameObject;
        tiLianPanelComponent = go_tilian.GetComponent<UITieJiangTiLianPanelComponent>();
        if (tiLianPanelComponent == null)
        {
            tiLianPanelComponent = go_tilian.AddComponent<UITieJiangTiLianPanelComponent>();
            tiLianPanelComponent.init();
        }

        GameObject go_lianhun = this.transform.Find("AnchorCenter/LianHunPanel").gameObject;
        lianHunPanelComponent = go_lianhun.GetComponent<UITieJiangLianHunPanelComponent>();
        if (lianHunPanelComponent == null)
        {
            lianHunPanelComponent = go_lianhun.AddComponent<UITieJiangLianHunPanelComponent>();
            lianHunPanelComponent.init();
        }

        //Tab
        GameObject go_tab = this.transform.Find("AnchorCenter/TabContainer").gameObject;
        // The tab component is always added rather than looked up, which the isInit guard keeps to
        // one instance.
        tabContainerComponent = go_tab.AddComponent<UITabContainerComponent>();
        tabContainerComponent.init(_TabOnClick);

        LabelTitle = transform.Find("AnchorCenter/P_UIPanel2/Container/LabelTitle").GetComponent<UILabel>();

        this.transform.localPosition = new Vector3(0.0f, 0.0f, -1000.0f);

        // initTabContainer must run before SetPointState, because SetPointState searches the tab
        // items that SetData creates for the red-dot child.
        initTabContainer();
        SetPointState();

        RuleBtn = transform.Find("AnchorTopLeft/RuleBtn").gameObject;

    }

    /// <summary>
    /// Set by the item-list callback and cleared by UpDateHeChengPanelView, so the HeCheng panel is
    /// rebuilt at most once per batch of item changes.
    /// </summary>
    private bool itemListHasUpdate;
    private ViAsynCallback<ReceiveDataItemProperty> _ItemListUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;

       
        // The same End call DeleteEventListener uses runs before Attach, so re-adding listeners
        // does not leave an earlier attachment in place.
        _ItemListUpdateCallBack.End();
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_ItemListUpdateCallBack, _OnItemListUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // Only the FenJie and HeCheng panels are told to remove their listeners here; the item
        // callback is ended afterwards.
        fenJiePanelComponent.RemoveEventListener();
        heChengPanelComponent.RemoveEventListener();
        _ItemListUpdateCallBack.End();
        
    }
    GameObject RuleBtn;

    private void OnRuleBtnClick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
        // Opens the rule child window first, then passes it three text-table IDs to show.
        AllWndInstance.Instance.RuleViewWndInstance.SetData(3050, 3051, 3054);
    }

    /// <summary>
    /// 收到分解成功消息
    /// </summary>
    public void OnResponeEquipMeltSuccess()
    {
        // Responses are dropped when the FenJie panel is missing or hidden, so a panel that is not
        // on screen is never updated.
        if (fenJiePanelComponent != null && fenJiePanelComponent.gameObject.activeInHierarchy)
        {
            fenJiePanelComponent.OnResponeEquipMeltSuccess();
        }
    }

    public void OnResponeMentalMeltSuccess()
    {
        if (tiLianPanelComponent != null && tiLianPanelComponent.gameObject.activeInHierarchy)
        {
            tiLianPanelComponent.OnResponeMentalMeltSuccess();
        }
    }
    public void OnResponeExchangeHeroChipOk(int iChipCount)
    {
        if (lianHunPanelComponent != null && lianHunPanelComponent.gameObject.activeInHierarchy)
        {
            lianHunPanelComponent.OnResponeExchangeHeroChipOk(iChipCount);
        }
    }

    /// <summary>
    /// 初始化tab
    /// </summary>
    private void initTabContainer()
    {
        // Only three tabs are built, in HeCheng, FenJie, TiLian order; the LianHun state has a
        // name in TabName but no tab here.
        List<TIJIANGPU_SHOW_STATE> showList = new List<TIJIANGPU_SHOW_STATE>();
        showList.Add(TIJIANGPU_SHOW_STATE.TIJIANGPU_HECHENG);
        showList.Add(TIJIANGPU_SHOW_STATE.TIJIANGPU_FENJIE);
        showList.Add(TIJIANGPU_SHOW_STATE.TIJIANGPU_TILIAN);
        var tabList = new List<UITabContainerComponent.TabDataStruct>();

        for(int i = 0; i < showList.Count; ++i)
        {
            var tabData = new UITabContainerComponent.TabDataStruct();
            tabData.SortIndex = (int)showList[i];
            tabData.TabIndex = (int)showList[i];
            tabData.TabName = TabName(showList[i]);
            tabList.Add(tabData);
        }
        // A default state set on the window instance is consumed once: it picks the starting tab
        // and is reset to None, so later openings start on HeCheng.
        if (AllWndInstance.Instance.UITieJiangPuWndInstance.defaultShowState != TIJIANGPU_SHOW_STATE.None)
        {
            tabContainerComponent.SetData(tabList, (int)(AllWndInstance.Instance.UITieJiangPuWndInstance.defaultShowState), true);
            AllWndInstance.Instance.UITieJiangPuWndInstance.defaultShowState = TIJIANGPU_SHOW_STATE.None;
        }
        else
        {
            tabContainerComponent.SetData(tabList, (int)(showList[0]), true);
        }
    }

    /// <summary>
    /// Maps a tab to its label from the text table; None or an unlisted value gives an empty
    /// string.
    /// </summary>
    private string TabName(TIJIANGPU_SHOW_STATE tab)
    {
        if (tab == TIJIANGPU_SHOW_STATE.TIJIANGPU_HECHENG)
        {
            return _GetTextName(1430);
        }
        else if (tab == TIJIANGPU_SHOW_STATE.TIJIANGPU_FENJIE)
        {
            return _GetTextName(1431);
        }
        else if (tab == TIJIANGPU_SHOW_STATE.TIJIANGPU_TILIAN)
        {
            return _GetTextName(1432);
        }
        else if (tab == TIJIANGPU_SHOW_STATE.TIJIANGPU_LIANHUN)
        {
            return _GetTextName(3060);  //炼灵石
        }

        return string.Empty;
    }

    /// <summary>
    /// tab的回调函数
    /// </summary>
    /// <param name="Component"></param>
    /// <param name="data"></param>
    private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        // HeCheng and FenJie are gated by level checks; a failed check returns before the
        // selection, panels or title change, so the previous tab stays shown.
        TIJIANGPU_SHOW_STATE state = (TIJIANGPU_SHOW_STATE)data.TabIndex;

        if (state == TIJIANGPU_SHOW_STATE.TIJIANGPU_HECHENG)
        {
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, true))
            {
                return;
            }
        }
        else if (state == TIJIANGPU_SHOW_STATE.TIJIANGPU_FENJIE)
        {
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_MELT, true))
            {
                return;
            }
        }

        Component.UpdateTabSelectView(data);
        ShowState = (TIJIANGPU_SHOW_STATE)(data.TabIndex);
        // The title takes the clicked tab's name, so callers passing a hand-built TabDataStruct
        // should fill TabName too.
        LabelTitle.text = data.TabName;
    }

	public void switchToTab( TIJIANGPU_SHOW_STATE toState, ReceiveDataEquipProperty receiveDataEquipProperty )
	{
		// Asking for the tab already shown does nothing, including not passing the equipment to
		// the FenJie panel.
		if ( _showState == toState )
			return;

        // Only TabIndex is filled, which is all the gate checks and the ShowState cast read.
        UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
        tabData.TabIndex = (int)toState;
        _TabOnClick( tabContainerComponent, tabData );
		// The equipment goes to the FenJie panel whichever tab was requested, and even if the
		// level gate refused the switch.
		fenJiePanelComponent.SetDefaultData(receiveDataEquipProperty);
	}

	public void _BackBtnOnClick( GameObject go = null )
	{ 
		SoundManager.Instance.PlayUISound( CommonResourceName.UISoundNames[CommonResourceName.Instance.eUISoundNames.Leave1],UISoundPriority.Leave_Sound, 1.0f);
		// Plays the leave sound and then steps the parent controller back.
		_GetController().GetParent().Back();
	}

    private TIJIANGPU_SHOW_STATE _showState = TIJIANGPU_SHOW_STATE.None;
    private TIJIANGPU_SHOW_STATE ShowState
    {
        get
        {
            return _showState;
        }

        // Each known state shows exactly one panel and hides the other three; None or any other
        // value changes no panel but is still stored.
        set
        {
            if (value == TIJIANGPU_SHOW_STATE.TIJIANGPU_HECHENG)
            {
                heChengPanelComponent.SetShow(true);
                fenJiePanelComponent.SetShow(false);
                lianHunPanelComponent.SetShow(false);
                tiLianPanelComponent.SetShow(false);
            }
            else if (value == TIJIANGPU_SHOW_STATE.TIJIANGPU_FENJIE)
            {
                tiLianPanelComponent.SetShow(false);
                heChengPanelComponent.SetShow(false);
                lianHunPanelComponent.SetShow(false);
                fenJiePanelComponent.SetShow(true);
            }
            else if (value == TIJIANGPU_SHOW_STATE.TIJIANGPU_TILIAN)
            {
                heChengPanelComponent.SetShow(false);
                fenJiePanelComponent.SetShow(false);
                lianHunPanelComponent.SetShow(false);
                tiLianPanelComponent.SetShow(true);
            }
            else if (value == TIJIANGPU_SHOW_STATE.TIJIANGPU_LIANHUN)
            {
                lianHunPanelComponent.SetShow(true);
                heChengPanelComponent.SetShow(false);
                fenJiePanelComponent.SetShow(false);
                tiLianPanelComponent.SetShow(false);
            }

            this._showState = value;
        }
    }

    /// <summary>
    /// Any change to the player's item list marks the HeCheng view stale and re-evaluates the red
    /// dot at once.
    /// </summary>
    private void _OnItemListUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        itemListHasUpdate = true;
        SetPointState();
    }

    /// <summary>
    /// 更新合成界面。
    /// 装备数量满足后，更新合成order为一键完成
    /// </summary>
    public void UpDateHeChengPanelView()
    {
        // The flag is cleared even when HeCheng is not showing, so changes made while another tab
        // is open do not trigger a rebuild later.
        if (itemListHasUpdate && ShowState == TIJIANGPU_SHOW_STATE.TIJIANGPU_HECHENG)
        {
            heChengPanelComponent.initView();
        }
        itemListHasUpdate = false;
    }

	/// <summary>
	/// 设置红点
	/// </summary>
	/// <param name="type"></param>
	private void SetPointState( TIJIANGPU_SHOW_STATE type = 0)
	{
        bool _bShow = true;
        // The dot object is found lazily on the first call and cached; TabIndex 1 is
        // TIJIANGPU_HECHENG, so the dot belongs to the HeCheng tab.
        if (EquipClipTabPoint == null)
        {
            UITabItemComponent[] list = tabContainerComponent.GetComponentsInChildren<UITabItemComponent>();
            foreach (UITabItemComponent tabComp in list)
            {
                if (tabComp.Data.TabIndex == 1)
                {
                    EquipClipTabPoint = tabComp.transform.Find("Point").gameObject;
                }
            }
        }

        // The default argument 0 is None, so both branches do the same thing: the dot shows
        // exactly when EquipComposeEnable returns true.
        if (type == 0)
        {
            EquipClipTabPoint.SetActive(AllWndInstance.Instance.PackageInstance.EquipComposeEnable() == _bShow);
        }
        else if (type == TIJIANGPU_SHOW_STATE.TIJIANGPU_HECHENG)
        {
            EquipClipTabPoint.SetActive(AllWndInstance.Instance.PackageInstance.EquipComposeEnable() == _bShow);
        }
    }

}
