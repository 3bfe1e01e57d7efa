/*
 * Drives a servant detail window in which a tab container switches among five sub-panels, while a
 * servant list, a 3D show component and an equip panel stay on screen. On the first open, Show
 * starts the staged initView coroutine, which picks the player's top fight-power servant or falls
 * back to template 1001. Later opens go through refreshView, which calls SetData. SetData loads
 * the chosen template's property; when the player does not own that servant, it switches to
 * preview mode with a blank property object. Player-wide data listeners are attached once in
 * AddEventListener. Per-servant listeners are rebound by addPropertyListener every time the
 * selected servant changes, and the handlers fan updates out to the sub-panels and the tab red-dot
 * markers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UIServantWndComponent : BaseWinPanel
{
    /// <summary>
    /// Each value doubles as a tab index and as its sort index in initTabContainer. None is not a
    /// tab: SetPointState reads it as "refresh every marker", and it is the default of _showState
    /// until a tab is first selected.
    /// </summary>
    public enum SERVANT_SHOW_STATE
    {
        None = 0,
        MAIN_WND,
        SKILL_WND,
        YUANFEN_WND,
        DEVELOP_WND,
        EQUIP_SUIT_WND
    }

    [SerializeField]
    GameObject BackBtn;//返回按钮
    /// <summary>
    /// Only one of the info, skill, YuanFen, develop and suit panels is shown at a time, chosen by
    /// the ShowState setter. The info panel belongs to MAIN_WND; the servant, show, equip and list
    /// components are shown on every tab.
    /// </summary>
    [SerializeField]
    UIServantSkillPanelComponent servantSkillPanelComponent;
    [SerializeField]
    UIServantYuanFenPanelComponent servantYuanFenPanelComponent;
    [SerializeField]
    UIServantPanelComponent servantPanelComponent;
    [SerializeField]
    UIServantDevelopPanelComponent servantDevelopPanelComponent;
    [SerializeField]
    public UIServantSuitPanelComponent servantSuitPanelComponent;
    [SerializeField]
    UIServantInfoPanelComponent servantInfoPanelComponent;
    [SerializeField]
    public UIServantShowComponent servantShowComponent;
    [SerializeField]
    UIServantEquipPanelComponent servantEquipPanelComponent;
    [SerializeField]
    public UIServantHeadListPanelComponent servantListPanelComponent;

    /// <summary>
    /// Hidden on first show at the 960x640 and 1024x768 resolutions; otherwise each click cycles
    /// the shared sort value.
    /// </summary>
    [SerializeField]
    GameObject SortBtn;
    [SerializeField]
    UILabel SortLabel;

    [SerializeField]
    UITabContainerComponent tabContainerComponent;
    /// <summary>
    /// Red-dot objects under the tab items, looked up lazily in SetPointState. A null mainWndPoint
    /// means the lookup has not run yet.
    /// </summary>
    GameObject mainWndPoint = null;
    GameObject skillWndPoint = null;
    GameObject yuanfenWndPoint = null;
    GameObject developWndPoint = null;
    GameObject magicTopPoint = null;
	
    /// <summary>
    /// Set by the ShowState setter to the selected tab's name.
    /// </summary>
    [SerializeField]
    UILabel NameLabel;
    /// <summary>
    /// Resized and moved by the ShowState setter for each tab.
    /// </summary>
    [SerializeField]
    UITexture AoCaoSprite;
    [SerializeField]
    GameObject AutoQiangHuaBtn;
    [SerializeField]
    GameObject Effect_chuizi;
    [SerializeField]
    GameObject EquipMasterBtn;
    [SerializeField]
    GameObject ChuanGongBtn;
    [SerializeField]
    GameObject AutoEquipBtn;
    [SerializeField]
    GameObject MagicBtn;

    /// <summary>
    /// The skill unlocked by the latest rank-up, set in _OnServantRankUpCallback and shown later by
    /// OpenUnlockSkillWnd. It is null when the last rank-up crossed no unlock threshold.
    /// </summary>
    SpellStruct3 openSkill;
    /// <summary>
    /// The servant currently displayed. In preview mode this is a newly constructed blank object,
    /// not an entry from the player's servant list.
    /// </summary>
    ReceiveDataServantInPlayerProperty property;
    /// <summary>
    /// True when the selected template is not owned. While true, the develop tab is refused, the
    /// equip buttons are hidden and the tab red dots are switched off.
    /// </summary>
    bool isPreviewMode;
    GameObject camera3D;

    /// <summary>
    /// The handles from here to _EquipFateCallback, plus _FightPowerUpdateCallBack and the spell,
    /// battle, plant and equip-master handles, bind to the current servant's property nodes. They
    /// are attached in addPropertyListener and ended in removePropertyListener.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _ServantLevelUpCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ServantExpCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ServantRankUpCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ServantStarUpCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ServantSkillLevelUpCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ServantFateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ServantEquipFateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// The item, ZhenQi, equip, coin, servant-list and follow-servant handles bind to player-wide
    /// data. They are attached in AddEventListener and ended in RemoveEventListener and
    /// DeleteEventListener.
    /// </summary>
    ViAsynCallback<ReceiveDataItemProperty> _ItemListUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    ViAsynCallback<ViReceiveDataNode, object> _zhenQiUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViStreamUInt64, ReceiveDataEquipProperty> _EquipListUpdateCallBack = new ViAsynCallback<ViStreamUInt64, ReceiveDataEquipProperty>();
    ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViCallback<ReceiveDataServantInPlayerProperty> _ServantListCallback = new ViCallback<ReceiveDataServantInPlayerProperty>();
    ViCallback<ViReceiveDataNode, object> _FollowServantIdCallback = new ViCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _FightPowerUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViCallback<ViReceiveDataNode, object> _SpellPropertyListUpdateCallback = new ViCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _BattlePropertyUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _PlantPropertyListUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _EquipMasterStarIDUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _EquipMasterUpgradeIDUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _EquipMasterStrengthIDUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Goes through _TabOnClick rather than setting ShowState directly, so a programmatic switch
    /// meets the same function-open and preview checks as a real click. Asking for the tab that is
    /// already shown does nothing, so that panel is not reloaded.
    /// </summary>
    public void switchToTab(SERVANT_SHOW_STATE toState)
    {
        if (_showState != toState)
        {
            UITabContainerComponent.TabDataStruct tData = new UITabContainerComponent.TabDataStruct();
            tData.TabIndex = (int)toState;
            _TabOnClick(tabContainerComponent, tData);
        }
    }

    /// <summary>
    /// Builds one tab entry per state with SortIndex and TabIndex both equal to the enum value, so
    /// MAIN_WND (1) sorts first and SUIT (5) last. It then registers _TabOnClick as the click
    /// handler. The first list entry, MAIN_WND, is passed as the initially selected tab.
    /// </summary>
    public void initTabContainer()
    {
        List<SERVANT_SHOW_STATE> tabTypeList = new List<SERVANT_SHOW_STATE>();
        {
            tabTypeList.Add(SERVANT_SHOW_STATE.MAIN_WND);
            tabTypeList.Add(SERVANT_SHOW_STATE.SKILL_WND);
            tabTypeList.Add(SERVANT_SHOW_STATE.YUANFEN_WND);
            tabTypeList.Add(SERVANT_SHOW_STATE.DEVELOP_WND);
            tabTypeList.Add(SERVANT_SHOW_STATE.EQUIP_SUIT_WND); 
        }

        //初始化处理
        List<UITabContainerComponent.TabDataStruct> tabList = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < tabTypeList.Count; i++)
        {
            UITabContainerComponent.TabDataStruct oneData = new UITabContainerComponent.TabDataStruct();
            oneData.SortIndex = (int)tabTypeList[i];
            oneData.TabIndex = (int)tabTypeList[i];
            oneData.TabName = TabName(tabTypeList[i]);
            tabList.Add(oneData);
        }
        tabContainerComponent.init(_TabOnClick);
        tabContainerComponent.SetData(tabList, (int)tabTypeList[0], true);
    }

    /// <summary>
    /// Maps each tab to its localized caption through _GetTextName. None, or any value not listed,
    /// gives an empty string.
    /// </summary>
    private string TabName(SERVANT_SHOW_STATE type)
    {
        string tName = string.Empty;
        switch(type)
        {
            case SERVANT_SHOW_STATE.MAIN_WND:
                tName = _GetTextName(1410);
                break;
            case SERVANT_SHOW_STATE.SKILL_WND:
                tName = _GetTextName(1411);
                break;
            case SERVANT_SHOW_STATE.YUANFEN_WND:
                tName = _GetTextName(1412);
                break;
            case SERVANT_SHOW_STATE.DEVELOP_WND:
                tName = _GetTextName(1433);
                break;
            case SERVANT_SHOW_STATE.EQUIP_SUIT_WND:
                tName = _GetTextName(1467);
                break;
        }
        return tName;
    }

    /// <summary>
    /// Gate for tab changes. The develop tab is refused in preview mode with a notice, and
    /// otherwise needs LIMIT_TYPE_HERO_DEVELOP to be open. The skill tab needs
    /// LIMIT_TYPE_HERO_SKILL_UP. A refused click returns before the highlight or ShowState changes,
    /// so the previous tab stays fully active.
    /// </summary>
    void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        SERVANT_SHOW_STATE tState = (SERVANT_SHOW_STATE)data.TabIndex;

        if (tState == SERVANT_SHOW_STATE.DEVELOP_WND)
        {
            if (isPreviewMode)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3045).Name);
                return;
            }
            else
            {
                if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_DEVELOP, true))
                {
                    return;
                }
            }
        }
        else if (tState == SERVANT_SHOW_STATE.SKILL_WND)
        {
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_SKILL_UP, true))
            {
                return;
            }
        }

        // The highlight is updated first; the ShowState setter then fills and shows the matching
        // panel and hides the rest.
        Component.UpdateTabSelectView(data);
        ShowState = (SERVANT_SHOW_STATE)data.TabIndex;
    }

    /// <summary>
    /// Backing field for the selected template. The public setter below does not write it directly;
    /// it calls SetData, which stores the value and reloads every panel for that servant.
    /// </summary>
    int currentServantTemplateId;

    public int CurrentServantTemplateId
    {
        get { return currentServantTemplateId; }
        set
        {
			SetData(value);
        }
    }

    /// <summary>
    /// On the window's first open (IsInit false), the 960x640 and 1024x768 resolutions get a
    /// narrower layout: the list moves to (482, 54, 0), the sort button is hidden and the list clip
    /// region shrinks to 934x140. After that, initView builds the panels over several frames. Later
    /// opens only call refreshView.
    /// </summary>
    public override void Show()
    {
        base.Show();

        bool isInit = AllWndInstance.Instance.UIServantWndInstance.IsInit;
        if (!isInit)
        {
            ResolutionEnmu tResolution = AllWndInstance.Instance.MainWndInstance.ScreenResolution();
            TweenPosition tTweenPosition = servantListPanelComponent.transform.GetComponent<TweenPosition>();
            if (tResolution == ResolutionEnmu.Resolution_960_640 || tResolution == ResolutionEnmu.Resolution_1024_768)
            {
                Vector3 pos = new Vector3(482, 54, 0);
                // When the list has a TweenPosition, its end point is changed instead of
                // localPosition, because the tween drives localPosition and would move the list
                // back to its old target.
                if (tTweenPosition != null)
                {
                    tTweenPosition.to = pos;
                }
                else
                {
                    servantListPanelComponent.transform.localPosition = pos;
                }

                SortBtn.SetActive(false);

                servantListPanelComponent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 934, 140);
            }
            StartCoroutine(initView());
        }
        else
        {
            refreshView();
        }
        
    }
    /// <summary>
    /// Fills the panels in stages, yielding one frame between them (yielding any plain value waits
    /// a frame in Unity) and ending with timed waits. The servant shown is the one returned by the
    /// rank window's TopFightFowerServant, or template 1001 when that returns null.
    /// </summary>
    IEnumerator initView()
    {
        //每次打开执行

        bool isDebutaunt = true;

        int currentSort = AllWndInstance.Instance.UIServantWndInstance.currentSort;
        int servantTemplateId = 1001;
        ReceiveDataServantInPlayerProperty topServantProperty = AllWndInstance.Instance.RankWndInstance.TopFightFowerServant();
        if (topServantProperty != null)
        {
            servantTemplateId = (int)topServantProperty.TemplateID.Value;
        }

        // Writes the backing field rather than CurrentServantTemplateId, because the property
        // setter would run the whole SetData path in the middle of this staged build.
        currentServantTemplateId = servantTemplateId;


        property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantTemplateId);

        isPreviewMode = false;

        {
            servantPanelComponent.SetData(property, currentServantTemplateId);
            servantPanelComponent.SetShow(true);
            yield return 1;
            // The info panel is filled only if MAIN_WND is already the current tab; other tabs get
            // their data when ShowState is set.
            if (_showState == SERVANT_SHOW_STATE.MAIN_WND)
            {
                servantInfoPanelComponent.SetData(property, currentServantTemplateId);
                servantInfoPanelComponent.SetShow(true);
            }
            yield return 1;
            servantEquipPanelComponent.SetShow(false);
            // isPreviewMode was cleared just above, so here only the equip function check decides
            // whether the equip panel and its buttons appear.
            if (!isPreviewMode && AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP,false))
            {
                servantEquipPanelComponent.SetData(property,false);
                servantEquipPanelComponent.SetShow(true);
                AutoQiangHuaBtn.SetActive(true);
                EquipMasterBtn.SetActive(true);
                ChuanGongBtn.SetActive(true);
                AutoEquipBtn.SetActive(true);
                // MagicBtn is visible only when the magic function check returns true.
                MagicBtn.SetActive(AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MAGIC,false) == isDebutaunt);
                UpdateAutoEquipBtnView();
            }
            else
            {
                servantEquipPanelComponent.SetShow(false);
                AutoQiangHuaBtn.SetActive(false);
                EquipMasterBtn.SetActive(false);
                ChuanGongBtn.SetActive(false);
                AutoEquipBtn.SetActive(false);
                MagicBtn.SetActive(false);
            }

            yield return 1;
            servantListPanelComponent.SetShow(true);
            showLastSavedSort();
            yield return 1;
            Effect_chuizi.SetActive(true);
            // Waits 0.2 seconds after enabling Effect_chuizi before the 3D model is built with the
            // "Skill24" setting.
            yield return new WaitForSeconds(0.2f);
            servantShowComponent.init();
            servantShowComponent.SetData(property, "Skill24", currentServantTemplateId, false, false);
            yield return 1;
        }

        // Looks the property up again by template id and binds the per-servant listeners once the
        // panels hold data.
        addPropertyListener();

        //每次更新数据执行
        yield return new WaitForSeconds(0.5f);
        // Half a second after the build, every tab red dot is recomputed, because None means all
        // of them.
        SetPointState(SERVANT_SHOW_STATE.None);
    }

    /// <summary>
    /// Used on reopening: the list is shown and rebuilt, and the last selected template is reloaded
    /// through the CurrentServantTemplateId setter, which calls SetData.
    /// </summary>
    public void refreshView()
    {
        servantListPanelComponent.SetShow(true);
        servantListPanelComponent.initView();
        SetData(CurrentServantTemplateId);
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// The tab container is built only while the window is not yet initialized; later calls stop
    /// after the base class work.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        if (AllWndInstance.Instance.UIServantWndInstance.IsInit)
            return;
    
        initTabContainer();

    }


    /// <summary>
    /// UIEventListener onClick is assigned with "=", so each call replaces the button's previous
    /// click handler. The player-wide data handles are attached here as well.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(SortBtn).onClick = _SortBtnOnClick;

        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_ItemListUpdateCallBack, _OnItemListUpdateCallBack);
        Player.LocalPlayer.Property.EquipPropertyList.UpdateArrayCallbackList.Attach(_EquipListUpdateCallBack, _OnEquipListUpdateCallBack);
        Player.LocalPlayer.Property.ZhenQi.CallbackList.Attach(_zhenQiUpdateCallBack, _OnZhenQiUpdateCallBack);
        Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);

        Player.LocalPlayer.Property.ServantInPlayerPropertyList.UpdateArrayCallbackList.Attach(_ServantListCallback, _OnServantListUpdateCallback);
        Player.LocalPlayer.Property.FollowServantId.CallbackList.Attach(_FollowServantIdCallback, _OnFollowServantIdUpdated);
        UIEventListener.Get(AutoQiangHuaBtn).onClick = _AutoQiangHuaBtnOnClick;
        UIEventListener.Get(EquipMasterBtn).onClick = _EquipMasterBtnOnClick;
        UIEventListener.Get(ChuanGongBtn).onClick = _ChuanGongBtnOnClick;
        UIEventListener.Get(AutoEquipBtn).onClick = _AutoEquipBtnOnClick;
        UIEventListener.Get(MagicBtn).onClick = _MagicBtnOnClick;
    }
    /// <summary>
    /// Ends only the player-wide handles. The per-servant handles are ended by
    /// removePropertyListener, which runs from addPropertyListener and DeleteEventListener.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ItemListUpdateCallBack.End();
        _zhenQiUpdateCallBack.End();
        _EquipListUpdateCallBack.End();
        _coinUpdateCallBack.End();

        _ServantListCallback.End();
        _FollowServantIdCallback.End();

    }

	/// <summary>
	/// Full teardown: tells the child panels listed here to drop their listeners, ends the
	/// per-servant handles, then ends the player-wide ones.
	/// </summary>
	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
        servantEquipPanelComponent.RemoveEventListener();
        servantInfoPanelComponent.RemoveEventListener();
        servantSkillPanelComponent.RemoveEventListener();
        servantListPanelComponent.RemoveEventListener();
        servantShowComponent.RemoveEventListener();
        servantPanelComponent.RemoveEventListener();
        servantDevelopPanelComponent.RemoveEventListener();
        removePropertyListener();
        _ItemListUpdateCallBack.End();
        _zhenQiUpdateCallBack.End();
        _EquipListUpdateCallBack.End();
        _coinUpdateCallBack.End();

        _ServantListCallback.End();
        _FollowServantIdCallback.End();
	
	}

    /// <summary>
    /// Selects a servant by template id. An owned servant gets its equip-area buttons shown; an
    /// unowned one switches to preview mode, with a blank property and the buttons hidden. The
    /// shared panels and the 3D model are then refilled, along with only the panel of the current
    /// tab. Listeners are rebound and the red dots recomputed. It returns true on every path.
    /// </summary>
    public bool SetData(int servantTemplateId)
    {
        bool isDebutaunt = true;
        currentServantTemplateId = servantTemplateId;
        property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantTemplateId);
        // Returning null here means the player does not own this template, so the window shows it
        // as a preview.
        if (property == null)
        {
            isPreviewMode = true;
            property = new ReceiveDataServantInPlayerProperty();
            AutoQiangHuaBtn.SetActive(false);
            EquipMasterBtn.SetActive(false);
            ChuanGongBtn.SetActive(false);
            AutoEquipBtn.SetActive(false);
            MagicBtn.SetActive(false);
        }
        else
        {
            isPreviewMode = false;
            AutoQiangHuaBtn.SetActive(true);
            EquipMasterBtn.SetActive(true);
            ChuanGongBtn.SetActive(true);
            AutoEquipBtn.SetActive(true);
            MagicBtn.SetActive(AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MAGIC,false) == isDebutaunt);
        }

        servantPanelComponent.SetData(property, currentServantTemplateId);
        servantPanelComponent.SetShow(true);
       
        servantShowComponent.init();
        servantShowComponent.SetData(property, "Skill24", currentServantTemplateId, false, false);
        servantEquipPanelComponent.SetData(property,false);
        // The develop tab is not allowed in preview mode, so selecting an unowned servant while on
        // it falls back to the main tab. _TabOnClick lets MAIN_WND through without a check.
        if (isPreviewMode && _showState == SERVANT_SHOW_STATE.DEVELOP_WND)//预览模式下返回主界面
        {
            switchToTab(SERVANT_SHOW_STATE.MAIN_WND);
        }
        // Only the visible tab's panel is refilled. Hidden panels get the new servant when the
        // ShowState setter switches to them.
        if (_showState == SERVANT_SHOW_STATE.MAIN_WND)
        {
            servantInfoPanelComponent.SetData(property, currentServantTemplateId);
            servantInfoPanelComponent.SetShow(true);
        }
        else if (_showState == SERVANT_SHOW_STATE.SKILL_WND)
        {
            servantSkillPanelComponent.SetData(property, currentServantTemplateId);
            servantSkillPanelComponent.SetShow(true);
        }
        else if (_showState == SERVANT_SHOW_STATE.YUANFEN_WND)
        {
            servantYuanFenPanelComponent.SetData(property, currentServantTemplateId);
            servantYuanFenPanelComponent.SetShow(true);
        }
        else if (_showState == SERVANT_SHOW_STATE.DEVELOP_WND)
        {
            servantDevelopPanelComponent.SetData(property, currentServantTemplateId);
            servantDevelopPanelComponent.SetShow(true);
        }
        else if (_showState == SERVANT_SHOW_STATE.EQUIP_SUIT_WND)
        {
            servantSuitPanelComponent.SetData(property, currentServantTemplateId);
            servantSuitPanelComponent.SetShow(true);
        }
      
        // addPropertyListener repeats the lookup by template id. In preview mode it replaces
        // property with another blank object and keeps isPreviewMode true.
        addPropertyListener();
   
        //每次更新数据执行
        SetPointState(SERVANT_SHOW_STATE.None);

        // The equip panel's visibility depends only on the equip function check. In preview mode
        // the buttons stay hidden from the earlier branch, and when the function is closed they
        // are hidden here as well.
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP,false))
        {
            servantEquipPanelComponent.SetShow(true);
        }
        else
        {
            servantEquipPanelComponent.SetShow(false);
            AutoQiangHuaBtn.SetActive(false);
            EquipMasterBtn.SetActive(false);
            ChuanGongBtn.SetActive(false);
            AutoEquipBtn.SetActive(false);
            MagicBtn.SetActive(false);
        }
        
        UpdateAutoEquipBtnView();
        return true;
    }

    /// <summary>
    /// Ends every per-servant handle first, so no handle stays bound to the previously shown
    /// servant. It then re-fetches the property by its TemplateID, which requires property to be
    /// non-null on entry. A found servant gets each of its data nodes bound and preview mode
    /// cleared. A missing one leaves a fresh blank property in preview mode with nothing attached.
    /// </summary>
    void addPropertyListener()
    {
        removePropertyListener();
        //添加监听
        property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)property.TemplateID.Value);
        if (property != null)
        {
            property.HeroLevel.CallbackList.Attach(_ServantLevelUpCallback, _OnServantLevelUpCallback);
            property.HeroExp.CallbackList.Attach(_ServantExpCallback, _OnServantExpCallback);
            property.HeroRank.CallbackList.Attach(_ServantRankUpCallback, _OnServantRankUpCallback);
            property.HeroStar.CallbackList.Attach(_ServantStarUpCallback, _OnServantStarUpCallback);
            property.HeroFateList.CallbackList.Attach(_ServantFateCallback, _OnServantFateCallback);
            property.EquipFateList.CallbackList.Attach(_ServantEquipFateCallback, _OnServantEquipFateCallback);
            property.FightPower.CallbackList.Attach(_FightPowerUpdateCallBack, _OnFightPowerUpdateCallBack);

            property.SpellPropertyList.CallbackList.Attach(_SpellPropertyListUpdateCallback, _OnSpellPropertyListUpdateCallBack);
            property.BattleProperty.CallbackList.Attach(_BattlePropertyUpdateCallBack, _OnBattlePropertyUpdateCallBack);
            property.PlantPropertyList.CallbackList.Attach(_PlantPropertyListUpdateCallback, _OnPlantPropertyListUpdateCallBack);
            property.EquipMasterStarID.CallbackList.Attach(_EquipMasterStarIDUpdateCallback, _OnEquipMasterStarIDUpdateCallBack);
            property.EquipMasterUpgradeID.CallbackList.Attach(_EquipMasterUpgradeIDUpdateCallback, _OnEquipMasterUpgradeIDUpdateCallBack);
            property.EquipMasterStrengthID.CallbackList.Attach(_EquipMasterStrengthIDUpdateCallback, _OnEquipMasterStrengthIDUpdateCallBack);
            isPreviewMode = false;
        }
        else
        {
            property = new ReceiveDataServantInPlayerProperty();
            isPreviewMode = true;
        }
    }
    /// <summary>
    /// Ends each per-servant handle; addPropertyListener and DeleteEventListener both depend on
    /// this before rebinding or tearing down.
    /// </summary>
    void removePropertyListener()
    {
        _ServantLevelUpCallback.End();
        _ServantExpCallback.End();
        _ServantRankUpCallback.End();
        _ServantStarUpCallback.End();
        _ServantSkillLevelUpCallback.End();
        _ServantFateCallback.End();
        _ServantEquipFateCallback.End();
        _FightPowerUpdateCallBack.End();

        _SpellPropertyListUpdateCallback.End();
        _BattlePropertyUpdateCallBack.End();
        _PlantPropertyListUpdateCallback.End();

        _EquipMasterStarIDUpdateCallback.End();
        _EquipMasterUpgradeIDUpdateCallback.End();
        _EquipMasterStrengthIDUpdateCallback.End();
    }


    /// <summary>
    /// Adding a hero plays the reward effect for that hero; update, remove and clear events are
    /// ignored.
    /// </summary>
    public void _OnServantListUpdateCallback(uint eventID, ReceiveDataServantInPlayerProperty node)
    {
        switch (eventID)
        {
			case (uint)ViDataArrayOperator.ADD:
			PlayRewardServantEffect(node);
                break;
			case (uint)ViDataArrayOperator.UPDATE:
            case (uint)ViDataArrayOperator.REMOVE:
                break;
            case (uint)ViDataArrayOperator.BEFORE_CLEAR:
                break;
            case (uint)ViDataArrayOperator.CLEAR:
                break;
        }
    }

    /// <summary>
    /// Opens the FAERY_ACTIVE child window for the new servant. It then calls UpDateCombinView with
    /// isStart true, which destroys the current avatar object, and plays a UI sound.
    /// </summary>
    public void PlayRewardServantEffect(ReceiveDataServantInPlayerProperty node)
    {
        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE);
        AllWndInstance.Instance.FaeryActiveWndInstance.SetData((int)node.TemplateID.Value, false);
        AllWndInstance.Instance.UIServantWndInstance.Comp.UpDateCombinView((int)node.TemplateID.Value, true);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[16],150,1.0f);
    }

    /// <summary>
    /// Any change to the equip list, whatever the event id, only refreshes the list panel's red
    /// dots.
    /// </summary>
    public void _OnEquipListUpdateCallBack(uint eventID, ViStreamUInt64 id, ReceiveDataEquipProperty node)
    {
        if (servantListPanelComponent != null)
        {
            servantListPanelComponent.SetPointState();
        }
    }

    /// <summary>
    /// Item changes can make star-up or rank-up possible, so the list dots and the main tab dot
    /// (with the magic dot) are recomputed.
    /// </summary>
    void _OnItemListUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        if (servantListPanelComponent != null)
        {
            servantListPanelComponent.SetPointState();
        }
        SetPointState(SERVANT_SHOW_STATE.MAIN_WND);
    }
    /// <summary>
    /// The notice appears only when buyGold was set before this coin change. The flag is cleared on
    /// every coin change, so later changes that are not purchases stay silent.
    /// </summary>
    void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (LocalPlayerControler.Instance.buyGold)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(435).Name);
        }
        LocalPlayerControler.Instance.buyGold = false;
    }

    /// <summary>
    /// ZhenQi changes can enable skill level-ups, so the skill tab dot and the skill panel are
    /// refreshed.
    /// </summary>
    void _OnZhenQiUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        SetPointState(SERVANT_SHOW_STATE.SKILL_WND);
        servantSkillPanelComponent.OnZhenQiUpdateCallBack();
    }

    void _OnFollowServantIdUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantPanelComponent.OnFollowServantIdUpdated();
    }

    /// <summary>
    /// Reads the new value from the stored property rather than from the node passed in.
    /// </summary>
    void _OnFightPowerUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantInfoPanelComponent.OnFightPowerUpdateCallBack(property.FightPower.Value);
    }

    /// <summary>
    /// A level change touches the servant header, the list entry and the info panel. It then
    /// recomputes the list dots and both the skill and main tab dots.
    /// </summary>
    void _OnServantLevelUpCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantPanelComponent.OnServantLevelUpCallback(property);
        servantListPanelComponent.OnLevelUpdateCallBack(property);
        servantInfoPanelComponent.OnServantLevelUpCallback(property);
        servantListPanelComponent.SetPointState();
        SetPointState(SERVANT_SHOW_STATE.SKILL_WND);
        SetPointState(SERVANT_SHOW_STATE.MAIN_WND);
    }

    void _OnServantExpCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantInfoPanelComponent.OnServantExpCallback(property);
    }

    /// <summary>
    /// Acts only when the rank went up; an equal or lower value returns early. It refreshes the
    /// panels and then looks for the first entry in OpenSkillStarList that lies in (oldRank,
    /// newRank]. Indexes 0 to 3 map to ActiveSkillNodeList[i], and higher indexes map to
    /// PassiveSkillNodeList[i - 4]. For example, old rank 2, new rank 5 and a list starting [1, 3,
    /// 6] picks index 1, the second active skill.
    /// </summary>
    public void _OnServantRankUpCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        int oldRank = Convert.ToInt32(oldValue);
        if (oldRank >= property.HeroRank.Value)
            return;
        servantListPanelComponent.OnRankUpdateCallBack(property);
        servantPanelComponent.OnRankUpdateCallBack(property);
        servantListPanelComponent.SetPointState();
        servantInfoPanelComponent.OnServantRankUpCallback(property);

        // Cleared first so a rank-up that crosses no threshold leaves no skill from an earlier
        // rank-up behind.
        openSkill = null;
        int newRank = property.HeroRank.Value;
        for (int i = 0; i < ConstValue.OpenSkillStarList.Value.Count; i++)
        {
            int openStar = ConstValue.OpenSkillStarList.Value[i];
            if (openStar > oldRank && openStar <= newRank)
            {
                HeroStruct hero = ViSealedDB<HeroStruct>.Data(property.TemplateID.Value);
               
                if(i>3)
                {
                    openSkill = ViSealedDB<SpellStruct3>.Data(hero.PassiveSkillNodeList[(i -4)].SpellNode.Value);
                }
                else
                {
                    openSkill = ViSealedDB<SpellStruct3>.Data(hero.ActiveSkillNodeList[i].SpellNode.Value);
                }
                // Only the first threshold crossed is kept, even if a single jump crossed several.
                break;
            }
        }

        servantListPanelComponent.SetPointState();

        SetPointState(SERVANT_SHOW_STATE.SKILL_WND);
        SetPointState(SERVANT_SHOW_STATE.MAIN_WND);
    }


    /// <summary>
    /// Acts only on an increase in star, notifying the list, info, servant and skill panels. It
    /// then opens the STAR_UP child and passes the updated property to the color attribute window.
    /// </summary>
    public void _OnServantStarUpCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        int oldStar= Convert.ToInt32(oldValue);

        if (oldStar >= property.HeroStar.Value)
            return;
        
        servantListPanelComponent.OnStarUpdateCallBack(property);
        servantInfoPanelComponent.OnStarUpdateCallBack(property);
        servantPanelComponent.OnStarUpdateCallBack(property);
        servantSkillPanelComponent.OnStarUpdateCallBack(property);

        //现在的方案是通过升级，属性变化的方式通知进化成功，而不是通过回包

        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_STAR_UP);
        AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(property);
    }

    /// <summary>
    /// Does nothing when the last rank-up unlocked no skill; otherwise the skill tip is shown
    /// through the delayed coroutine.
    /// </summary>
    public void OpenUnlockSkillWnd()
    {
        if (openSkill != null)
        {
            StartCoroutine(DelayOpenSkillWnd(openSkill));
        }
    }

    /// <summary>
    /// Checks once per frame and shows the skill tip only after the fight-power-up window has
    /// closed, so the two popups do not overlap.
    /// </summary>
    IEnumerator DelayOpenSkillWnd(SpellStruct3 openSkill)
    {
        while (AllWndInstance.Instance.FightPowerUpWnd.IsOpen())
        {
            yield return null;
        }
        AllWndInstance.Instance.FateTipWnd.ShowSkill(openSkill);
    }

    /// <summary>
    /// Triggers the show component's role-background click handler with a null sender.
    /// </summary>
    public void PlayStarUpAnimation()
    {
        servantShowComponent._RoleBgBtnOnClick(null);
    }

    /// <summary>
    /// Ignored while the color attribute window is already open. Otherwise it opens that window
    /// only when the new master star ID is higher than the old one and above 1000.
    /// </summary>
    public void _OnEquipMasterStarIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if(AllWndInstance.Instance.ColorAttributeUPWndInstance.IsOpen())
        {
            return;
        }
        int oldID = Convert.ToInt32(oldValue);
        // The node passed to this handler must be a ViReceiveDataUInt16, or the cast throws.
        int newID = ((ViReceiveDataUInt16)node).Value;
        if (newID > oldID && newID > 1000)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP);
            AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR, newID, oldID);
        }
    }
    /// <summary>
    /// Same flow as the star handler, but for the upgrade ID, with a lower bound of 2000.
    /// </summary>
    public void _OnEquipMasterUpgradeIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if (AllWndInstance.Instance.ColorAttributeUPWndInstance.IsOpen())
        {
            return;
        }
        int oldID = Convert.ToInt32(oldValue);
        int newID = ((ViReceiveDataUInt16)node).Value;
        if (newID > oldID && newID > 2000)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP);
            AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE, newID, oldID);
        }
    }
    /// <summary>
    /// Same flow for the strength ID, with no lower bound: any increase opens the window.
    /// </summary>
    public void _OnEquipMasterStrengthIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if (AllWndInstance.Instance.ColorAttributeUPWndInstance.IsOpen())
        {
            return;
        }
        int oldID = Convert.ToInt32(oldValue);
        int newID = ((ViReceiveDataUInt16)node).Value;
        if (newID > oldID)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP);
            AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE, newID, oldID);
        }
    }
    
    /// <summary>
    /// Plant data feeds the develop panel, so only the develop tab dot is recomputed.
    /// </summary>
    public void _OnPlantPropertyListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantDevelopPanelComponent.OnPlantPropertyListUpdateCallBack(property);

        SetPointState(SERVANT_SHOW_STATE.DEVELOP_WND);
    }

    /// <summary>
    /// Fate changes refresh the YuanFen panel, the list dots and the YuanFen tab dot.
    /// </summary>
    public void _OnServantFateCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantYuanFenPanelComponent.OnServantFateCallback(property);
        if (servantListPanelComponent != null)
        {
            servantListPanelComponent.SetPointState();
        }

        SetPointState(SERVANT_SHOW_STATE.YUANFEN_WND);
    }
    public void _OnServantEquipFateCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantYuanFenPanelComponent.OnServantEquipFateCallback(property);
    }

    public void _OnSpellPropertyListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        
        servantSkillPanelComponent.OnSkillLevelUpdateCallBack(property);
    }
    void _OnBattlePropertyUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        servantInfoPanelComponent.OnBattlePropertyUpdateCallBack(property);
    }




    /// <summary>
    /// Closes this window, then asks the parent controller to go back, then plays the back sound.
    /// </summary>
    void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1.0f);
    }

    /// <summary>
    /// Starts as None, so handlers that compare against it treat every tab as inactive until the
    /// first selection.
    /// </summary>
    SERVANT_SHOW_STATE _showState;

    /// <summary>
    /// Setting a tab updates the caption, then, if a property is loaded, fills the chosen panel,
    /// resizes AoCaoSprite and hides the other panels. Heights are 390 at y -60 for the main tab,
    /// 406 for skills and 444 for the rest, all at y 0. The equip area is then updated, followed by
    /// the suit or weapon effect.
    /// </summary>
    public SERVANT_SHOW_STATE ShowState
    {
        get
        {
            return _showState;
        }
        set
        {
            _showState = value;
            NameLabel.text = TabName(_showState);
            bool isDebutaunt = true;
            // With no property loaded, only the caption changes and the panels keep their previous
            // state.
            if (property == null)
            {
                return;
            }

            if (_showState == SERVANT_SHOW_STATE.MAIN_WND)
            {

                servantInfoPanelComponent.SetData(property, currentServantTemplateId);
                servantInfoPanelComponent.SetShow(true);
                AoCaoSprite.height = 390;
                AoCaoSprite.transform.localPosition = new Vector3(AoCaoSprite.transform.localPosition.x, -60f, AoCaoSprite.transform.localPosition.z);
                servantSkillPanelComponent.SetShow(false);
                servantYuanFenPanelComponent.SetShow(false);
                servantDevelopPanelComponent.SetShow(false);
                servantSuitPanelComponent.SetShow(false);
            }
            else if (_showState == SERVANT_SHOW_STATE.SKILL_WND)
            {
                servantSkillPanelComponent.SetData(property, currentServantTemplateId);
                servantSkillPanelComponent.SetShow(true);
                AoCaoSprite.height = 406;
                AoCaoSprite.transform.localPosition = new Vector3(AoCaoSprite.transform.localPosition.x, 0, AoCaoSprite.transform.localPosition.z);
                servantInfoPanelComponent.SetShow(false);
                servantYuanFenPanelComponent.SetShow(false);
                servantDevelopPanelComponent.SetShow(false);
                servantSuitPanelComponent.SetShow(false);
            }
            else if (_showState == SERVANT_SHOW_STATE.YUANFEN_WND)
            {
                servantYuanFenPanelComponent.SetData(property, currentServantTemplateId);
                servantYuanFenPanelComponent.SetShow(true);
                AoCaoSprite.height = 444;
                AoCaoSprite.transform.localPosition = new Vector3(AoCaoSprite.transform.localPosition.x, 0, AoCaoSprite.transform.localPosition.z);
                servantSkillPanelComponent.SetShow(false);
                servantInfoPanelComponent.SetShow(false);
                servantDevelopPanelComponent.SetShow(false);
                servantSuitPanelComponent.SetShow(false);
            }
            else if (_showState == SERVANT_SHOW_STATE.DEVELOP_WND)
            {
                servantDevelopPanelComponent.SetData(property, currentServantTemplateId);
                servantDevelopPanelComponent.SetShow(true);
                AoCaoSprite.height = 444;
                AoCaoSprite.transform.localPosition = new Vector3(AoCaoSprite.transform.localPosition.x, 0, AoCaoSprite.transform.localPosition.z);
                servantSkillPanelComponent.SetShow(false);
                servantInfoPanelComponent.SetShow(false);
                servantYuanFenPanelComponent.SetShow(false);
                servantSuitPanelComponent.SetShow(false);
            }
            else if (_showState == SERVANT_SHOW_STATE.EQUIP_SUIT_WND)
            {
                servantSuitPanelComponent.SetData(property, currentServantTemplateId);
                servantSuitPanelComponent.SetShow(true);
                AoCaoSprite.height = 444;
                AoCaoSprite.transform.localPosition = new Vector3(AoCaoSprite.transform.localPosition.x, 0, AoCaoSprite.transform.localPosition.z);
                servantSkillPanelComponent.SetShow(false);
                servantInfoPanelComponent.SetShow(false);
                servantYuanFenPanelComponent.SetShow(false);
                servantDevelopPanelComponent.SetShow(false);
            }
           
            // In preview mode the equip panel and every equip button are hidden. Otherwise they
            // are filled and shown only when the equip function is open and the panel is not
            // already active, so switching tabs does not refill an equip panel that is already
            // visible.
            if (isPreviewMode)
            {
                servantEquipPanelComponent.gameObject.SetActive(false);
                AutoQiangHuaBtn.SetActive(false);
                EquipMasterBtn.SetActive(false);
                ChuanGongBtn.SetActive(false);
                AutoEquipBtn.SetActive(false);
                MagicBtn.SetActive(false);
            }
            else
            {
                if(AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP,false) && !servantEquipPanelComponent.gameObject.activeInHierarchy)
                {
                    servantEquipPanelComponent.SetData(property,false);
                    servantEquipPanelComponent.SetShow(true);
                    AutoQiangHuaBtn.SetActive(true);
                    EquipMasterBtn.SetActive(true);
                    ChuanGongBtn.SetActive(true);
                    AutoEquipBtn.SetActive(true);
                    MagicBtn.SetActive(AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MAGIC,false) == isDebutaunt);
                }
            }
            // The suit tab shows its default effect; every other tab refreshes the weapon effect
            // on the 3D model.
            if(value == SERVANT_SHOW_STATE.EQUIP_SUIT_WND)
                servantSuitPanelComponent.ShowDefaultEffect();
            else
                servantShowComponent.RefreshWeaponEffect();

        }
    }
    /// <summary>
    /// With isStart true, it only destroys the avatar object. Otherwise it selects the servant
    /// through SetData, rebuilds the list and builds a multi-line message. Each line is a fate node
    /// of an owned servant that includes the new servant and whose positive required ids are all
    /// owned. The message is shown through FateTipWnd.
    /// </summary>
    public void UpDateCombinView(int servantTemplateId, bool isStart)
    {
        if (isStart)
        {
            servantShowComponent.DestoryAvatarObj();
        }
        else
        {
            if (SetData(servantTemplateId) == false)
                return;
            servantListPanelComponent.initView();

            string fateString = string.Empty;
            foreach (var node in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
            {
                HeroStruct hero = ViSealedDB<HeroStruct>.Data(node.Property.TemplateID.Value);
                FateStruct fate = ViSealedDB<FateStruct>.Data(hero.FateID.Value);
                // Example: owned servant A has a node listing [new, B]. If B is owned, the node
                // counts and adds a line with A's name and the node name. If B is not owned, the
                // break below marks the node inactive. Zero or negative ids are not required.
                for (int j = 0; j < fate.HeroFateNodeList.Length; j++)
                {
                    bool isActive = true;
                    bool hasServant=false;
                    FateStruct.HeroFateNode feteNode = fate.HeroFateNodeList[j];
                    for (int k = 0; k < feteNode.FateHeroList.Length; k++)
                    {
                        int needServantTemplateId = feteNode.FateHeroList[k];
                        if (needServantTemplateId > 0)
                        {
                            if(needServantTemplateId == servantTemplateId)
                            {
                                hasServant = true;
                            }

                            ReceiveDataServantInPlayerProperty servantPropertyDic = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(needServantTemplateId);
                            if (servantPropertyDic == null)
                            {
                                isActive = false;
                                break;
                            }
                        }

                    }

                    if (isActive&&hasServant)
                    {
                        // Lines are joined with a newline; the first line has none before it.
                        if (fateString != string.Empty)
                        {
                            fateString += "\n";
                        }
                        fateString += string.Format(ViSealedDB<UITextStruct>.Data(1550).Name, hero.Name, feteNode.FateName);
                    }
                }

            }
            // The tip appears only when at least one fate node became active.
            if (fateString.Length > 0)
            {
                AllWndInstance.Instance.FateTipWnd.ShowRole(fateString, servantTemplateId);
            }
        }
    }

    /// <summary>
    /// Cycles the shared sort value 0, 1, 2, 0 on the servant window instance, so the choice
    /// persists across openings. It then updates the label and rebuilds the list.
    /// </summary>
    void _SortBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIServantWndInstance.currentSort++;
        if (AllWndInstance.Instance.UIServantWndInstance.currentSort > 2)
            AllWndInstance.Instance.UIServantWndInstance.currentSort = 0;
        SortLabel.text = SortBtnName();

        servantListPanelComponent.initView();
    }

    void showLastSavedSort()
    {
        SortLabel.text = SortBtnName();
    }

    /// <summary>
    /// 0 and 1 have their own captions; any other value uses the third.
    /// </summary>
    string SortBtnName()
    {
        if (AllWndInstance.Instance.UIServantWndInstance.currentSort == 0)
        {
            return ViSealedDB<UITextStruct>.Data(1534).Name;
        }
        else if (AllWndInstance.Instance.UIServantWndInstance.currentSort == 1)
        {
            return ViSealedDB<UITextStruct>.Data(1535).Name;
        }
        else
        {
            return ViSealedDB<UITextStruct>.Data(1536).Name;
        }
            
    }

    /// <summary>
    /// Refreshes the equip panel and the auto-equip button after an equip change. The suit panel is
    /// updated only when its tab is showing.
    /// </summary>
    public void UpDateEquipView()
    {
        servantEquipPanelComponent.SetData(property,true);
        UpdateAutoEquipBtnView();

        if (ShowState == SERVANT_SHOW_STATE.EQUIP_SUIT_WND)
        {
            servantSuitPanelComponent.UpdateView(property);
        }
    }
    /// <summary>
    /// Returns false when no servant is loaded or the slot entry is null; otherwise a slot counts
    /// as filled when its EquipID is not zero.
    /// </summary>
    public bool CheckPossessEquip(int slotindex)
    {
        if (property == null)
        {
            return false;
        }
        ReceiveDataServantEquip tNode = property.HeroEquipList[slotindex];
        if (tNode == null)
        {
            return false;
        }
        return tNode.EquipID != 0;
    }

    /// <summary>
    /// Looks up the "Camera3D" and "Cover" children by name on every call. Both must exist, or the
    /// .gameObject access throws. One is turned on and the other off, then the show component is
    /// refreshed either way.
    /// </summary>
    public void SetShow3DServant(bool bShow)
    {
        GameObject camera3D = transform.Find("Camera3D").gameObject;
        GameObject cover = transform.Find("Cover").gameObject;
        if (bShow)
        {
            camera3D.SetActive(true);
            cover.SetActive(false);
            servantShowComponent.RefreshServantShow();
        }
        else
        {
            camera3D.SetActive(false);
            cover.SetActive(true);
            servantShowComponent.RefreshServantShow();
        }
    }

    /// <summary>
    /// The first call finds each tab's "Point" child by tab index, plus MagicBtn's "TipPoint". The
    /// suit tab has no marker here. None recomputes every marker; a specific tab recomputes only
    /// its own, and MAIN_WND also updates the magic marker.
    /// </summary>
    void SetPointState(SERVANT_SHOW_STATE type = SERVANT_SHOW_STATE.None)
    {
        if (mainWndPoint == null)
        {
            UITabItemComponent[] tabItems = tabContainerComponent.GetComponentsInChildren<UITabItemComponent>(true);
            foreach (UITabItemComponent item in tabItems)
            {
                if (item.Data.TabIndex == (int)SERVANT_SHOW_STATE.MAIN_WND)
                {
                    mainWndPoint = item.transform.Find("Point").gameObject;
                }
                else if (item.Data.TabIndex == (int)SERVANT_SHOW_STATE.SKILL_WND)
                {
                    skillWndPoint = item.transform.Find("Point").gameObject;
                }
                else if (item.Data.TabIndex == (int)SERVANT_SHOW_STATE.YUANFEN_WND)
                {
                    yuanfenWndPoint = item.transform.Find("Point").gameObject;
                }
                else if (item.Data.TabIndex == (int)SERVANT_SHOW_STATE.DEVELOP_WND)
                {
                    developWndPoint = item.transform.Find("Point").gameObject;
                }
            }
			magicTopPoint = MagicBtn.transform.Find("TipPoint").gameObject;
        }

        // Preview or no servant turns off the four tab markers and returns, leaving the magic
        // marker as it was.
        if (property == null ||isPreviewMode)
        {
            mainWndPoint.SetActive(false);
            skillWndPoint.SetActive(false);
            yuanfenWndPoint.SetActive(false);
            developWndPoint.SetActive(false);
            return;
        }
        if(type == SERVANT_SHOW_STATE.None)
        {
            // The main tab marker lights when star-up returns a count above zero or rank-up is
            // possible.
            mainWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantStarUpEnable(property,false)>0 || AllWndInstance.Instance.UIServantWndInstance.ServantRankUpEnable(property, false));
            skillWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantSkillLevelUpEnable(property, false));
            yuanfenWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantYuanFenActiveEnable(property, false));
            developWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantDevelopEnable(property, 0, 1, false));
			magicTopPoint.SetActive(AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicStarUpEnable((ServantInPlayerProperty)property, false) > 0 || AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicRankUpEnable((ServantInPlayerProperty)property, false) > 0);
        }
        else if(type == SERVANT_SHOW_STATE.MAIN_WND)
        {
            mainWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantStarUpEnable(property, false) > 0 || AllWndInstance.Instance.UIServantWndInstance.ServantRankUpEnable(property, false));
			magicTopPoint.SetActive(AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicStarUpEnable((ServantInPlayerProperty)property, false) > 0 || AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicRankUpEnable((ServantInPlayerProperty)property, false) > 0);
        }
        else if(type == SERVANT_SHOW_STATE.SKILL_WND)
        {
            skillWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantSkillLevelUpEnable(property, false));
        }
        else if(type == SERVANT_SHOW_STATE.YUANFEN_WND)
        {
            yuanfenWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantYuanFenActiveEnable(property, false));
        }
        else if(type == SERVANT_SHOW_STATE.DEVELOP_WND)
        {
            developWndPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantDevelopEnable(property, 0, 1, false));
        }
    }

    void _AutoQiangHuaBtnOnClick(GameObject go)
    {
        servantEquipPanelComponent.AutoQiangHuaBtnOnClick(go);
    }

    /// <summary>
    /// Does nothing without a servant. When IsInitialServant is true for this servant, a notice is
    /// shown instead. Otherwise the extend child window opens with this servant's property.
    /// </summary>
    void _ChuanGongBtnOnClick(GameObject go)
    {
        if (property == null)
            return;
        if (AllWndInstance.Instance.UIServantWndInstance.IsInitialServant(property))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1700).Name);
            return;
        }
        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_WND);
        AllWndInstance.Instance.UIExtendServantWndInstance.SetData(property);
    }

	/// <summary>
	/// Needs the magic function to be open. It then switches to the magic child window and hands it
	/// the current property.
	/// </summary>
	void _MagicBtnOnClick(GameObject go)
	{
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MAGIC, true))
        {
            return;
        }
		AllWndInstance.Instance.UIServantWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT_MAGIC);
		AllWndInstance.Instance.UIServantMagicWndInstance.SetData(property);
	}

    void _EquipMasterBtnOnClick(GameObject go)
    {
        servantEquipPanelComponent.EquipMasterBtnOnClick(go);
    }

    /// <summary>
    /// Sends a request only when there is at least one candidate. It sets waitAutoEquipResult so
    /// that only a response to this request triggers the refresh, opens the waiting window and
    /// records the current property before sending the template id and equip ids.
    /// </summary>
    void _AutoEquipBtnOnClick(GameObject go)
    {
        List<ulong> equipIDs = AutoEquipList();
        if(equipIDs.Count > 0)
        {
            waitAutoEquipResult = true;
            UIWaitingResponseWnd.OpenResponseWnd(1, false, string.Empty);
            AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = property;
            PlayerCellInvoker.PlayerRequestOneKeyTakeOnEquip(Player.LocalPlayer, property.TemplateID.Value, equipIDs);
        }
    }

    /// <summary>
    /// For each empty slot (EquipID 0), it asks the bag for unequipped items of type slot+1 that
    /// match the hero's suit, which is looked up from DefinitionTypeEquipSuit by DefinitionType. It
    /// keeps the highest EquipRankValue. Because the comparison is strictly greater and starts from
    /// 0, ties keep the first item and items ranked 0 or below are never chosen: ranks [3, 5, 5]
    /// pick the second. The result holds at most one id per empty slot.
    /// </summary>
    List<ulong> AutoEquipList()
    {
        List<ulong> equipIDs = new List<ulong>();
        HeroStruct tHeroStruct = ViSealedDB<HeroStruct>.Data(property.TemplateID.Value);
        int equipSuit = ConstValue.DefinitionTypeEquipSuit.Value[tHeroStruct.DefinitionType];
        ReceiveDataServantEquipList equips = property.HeroEquipList;
        for (int i = 0; i < ReceiveDataServantEquipList.Count; ++i)
        {
            ReceiveDataServantEquip tEquip = equips[i];
            if (tEquip.EquipID.Value == 0)
            {
                List<ReceiveDataEquipProperty> bagEquips = AllWndInstance.Instance.UIServantWndInstance.GetNotEquipListFromBagByType(i + 1, equipSuit);
                if (bagEquips.Count > 0)
                {
                    ReceiveDataEquipProperty tBagEquipProperty = null;
                    int tRank = 0;
                    for (int j = 0; j < bagEquips.Count; ++j)
                    {
                        EquipStruct es = ViSealedDB<EquipStruct>.Data(bagEquips[j].TemplateID.Value);
                        if (es.EquipRankValue > tRank)
                        {
                            tRank = es.EquipRankValue;
                            tBagEquipProperty = bagEquips[j];
                        }
                    }
                    if (tBagEquipProperty != null)
                    {
                        equipIDs.Add(tBagEquipProperty.EquipID.Value);
                    }
                }
            }
        }
        return equipIDs;
    }

    /// <summary>
    /// Hidden when the equip function is closed or in preview mode. Otherwise it rebuilds the full
    /// candidate list and shows the button only if the list is not empty.
    /// </summary>
    void UpdateAutoEquipBtnView()
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP,false) || isPreviewMode)
        {
            AutoEquipBtn.SetActive(false);
            return;
        }
        List<ulong> equipIDs = AutoEquipList();
        AutoEquipBtn.SetActive(equipIDs.Count > 0);
    }


    //wait Auto Equip Response
    bool waitAutoEquipResult = false;
    /// <summary>
    /// The flag is cleared before the coroutine starts, so a repeated response, or one not tied to
    /// this window's request, starts no second refresh.
    /// </summary>
    public void OnResponePlayerOneKeyEquipOk()
    {
        if (waitAutoEquipResult)
        {
            waitAutoEquipResult = false;
            StartCoroutine(AutoEquipSuccess());
        }
    }

    /// <summary>
    /// Waits half a second before refreshing the equip panel, the auto-equip button and, on the
    /// suit tab, the suit panel.
    /// </summary>
    IEnumerator AutoEquipSuccess()
    {
        yield return new WaitForSeconds(0.5F);

        UpDateEquipView();
        yield return null;
    }
}
