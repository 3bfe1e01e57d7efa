/*
 * Drives a panel that shows one pairing of two heroes (a FriendshipStruct record), its level, a
 * horizontal list of every pairing but the table's first record, and three tabs whose views belong
 * to child components found or attached in AddReference. _SetData is the central entry: it finds
 * the pairing that holds the given hero template, loads the player's progress for it, attaches the
 * fight-power callback and rebuilds the models, child components, list, title and red-dot tips.
 * Clicking a list row either switches to that pairing through _SetData or, for an unactivated
 * pairing whose heroes are both owned and whose XianYu cost is met, sends an activation request.
 * Update then polls the shared UIRalationMsg.Sended flag and CenterComponent.levelUpFinished until
 * the server data shows a nonzero level, and reloads the panel. Grey copies of atlases are cached
 * in two maps that ClearAtlas empties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRalationComponent : BaseWinPanel
{
    //返回按钮
    GameObject BackBtn;
    //选项Root
    GameObject _Tab1;
    GameObject _Tab2;
    GameObject _Tab3;
    //选项右侧的技能根节点
    GameObject _ItemSkill;
    GameObject _InfoPanel;
    //滚动列表节点
    GameObject _ScrollView;
    //左右翻页按钮
    GameObject _ArrowLeft;
    GameObject _ArrowRight;
    //选项容器
    GameObject _VisibleTab;
    GameObject _unVisibleTab;
    //描述说明
    GameObject _ShuoMing;
    //显示的货币数量
    UILabel _Money;
    UILabel _Maga;
    GameObject[] Tabs = new GameObject[3];
    GameObject[] ItemRoot = new GameObject[4];

    UITabContainer _tabContainer;
    //英雄数据结构
    public HeroStruct CurrentHero;
    /// <summary>
    /// Owned-hero record for CurrentHero, replaced on every _SetData; InitRole passes it to the
    /// main model display.
    /// </summary>
    ServantInPlayerProperty servantInPlayerProperty = new ServantInPlayerProperty();
    HeroStruct ParentHero;
    //羁绊数据结构
    FriendshipStruct CurrentRalation;
    /// <summary>
    /// Player progress for CurrentRalation as returned by GetFriendByid; IntimateID 0 is the
    /// unactivated case that ClickInmateItem and InitItem check, and IntimateLevel 0 blocks every
    /// tab but the first.
    /// </summary>
    FriendshipProperty CurrentFriendProperty;
    ReceiveDataFriendshipProperty friendProperty;

    UIServantShowComponent ServantShowContainerMain;
    UIServantShowComponent ServantShowContainerFriend;
    //列表滚动框
    UIScrollViewExt PlayerInmateScroll;
    //列表对应的羁绊信息
    List<FriendshipStruct> _allFriendList = new List<FriendshipStruct>();
    //列表预制的名称
    string preFabName = "RalationItem";

    UILabel NameLabel;
    //ui事件委托
    ViAsynCallback<ViReceiveDataNode, object> _RalationUpdate = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _StoreRewardUpdate = new ViAsynCallback<ViReceiveDataNode, object>();

    int tabIndex = 0;
    GameObject avatarObj;
    float UpTime;
    bool startAdd = false;
    byte oldrestain;
    Dictionary<string, GameObject> atlasMap = new Dictionary<string, GameObject>();
    Dictionary<string, GameObject> normalatlasMap = new Dictionary<string, GameObject>();
    /// <summary>
    /// Row of _allFriendList to highlight in InitItem; it starts at 0 and only ClickInmateItem
    /// changes it, when an activated pairing is picked.
    /// </summary>
    int ClickIndex;
    /// <summary>
    /// Row whose server progress Update watches; set when an activation is sent, when an activated
    /// row is picked, and from CurrentRalation after a level-up.
    /// </summary>
    int ActiveIndex;
    /// <summary>
    /// When false, initComponent and UpdateView leave StoryComponent alone; it takes the flag
    /// passed to the level-up callback and is set back to true on picking an activated row.
    /// </summary>
    bool _RefreshStrory = true;
    string lockIcon = "Suo";
    int _StoryIndex;
    int oldInimateLevel;
    public static int id;
    public static int SpaceId;
    /// <summary>
    /// Sort index of the last tab picked in the left solder container: 0 shows restraint additions
    /// and 1 the attribute additions, so the level-up callbacks refresh only the one on screen.
    /// </summary>
    int TabClickIndex = 0;
    GameObject TipsCompo;
    string[] StorySm = new string[] { ViSealedDB<UITextStruct>.GetData(104320).Name, ViSealedDB<UITextStruct>.GetData(104321).Name, ViSealedDB<UITextStruct>.GetData(104322).Name, ViSealedDB<UITextStruct>.GetData(104323).Name };
    Dictionary<int, bool> MainTipsDic = new Dictionary<int, bool>();
    Dictionary<int, bool> TabTipsDic = new Dictionary<int, bool>();
    bool Sended = false;

    public RalationCenterComponent CenterComponent;
    RalationSolderComponent SolderComponent;
    RalationStoryComponent StoryComponent;
    RalationMainComponent MainComponent;
    RalationTipComponent TipComponent;
    UITabContainerComponent tabContainerComponent;
    UITabContainerComponent SolderTabContainer;
    ViAsynCallback<ViReceiveDataNode, object> _XianYuValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _FightPowerUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _newFightPowerUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public static bool RalationTypeEnter = false;

    /// <summary>
    /// Runs when the panel is shown; the role models are rebuilt first, and the remaining refresh
    /// needs both a centre component and a loaded pairing.
    /// </summary>
    public override void Show()
    {
        base.Show();
        DelayShowWindow.Instance.FlushWindow();
        InitRole();
        RalationTypeEnter = false;
        // CenterComponent is set by AddReference and CurrentRalation by _SetData; until both exist
        // only the role step above runs, and InitRole itself does nothing until a hero is set.
        if (CenterComponent != null)
        {
            CenterComponent.DisableAllEffect();
            if (CurrentRalation != null)
            {
                // Unlike initComponent, no level-up callback is passed here; the story view, list
                // and red dots are then brought up to date for the same pairing.
                CenterComponent.Init(CurrentRalation.ID, null);
                StoryComponent.UpdateView();
                InitScrollView();
                initRedTips();
            }
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        //对象添加
        BackBtn = transform.Find("AnchorTopLeft/BackBtn").gameObject;
        _VisibleTab = transform.Find("AnchorTopLeft/LeftWidget/visible").gameObject;
        _unVisibleTab = transform.Find("AnchorTopLeft/LeftWidget/unvisible").gameObject;
        // The whole left widget, with both its visible and unvisible tab holders, starts inactive.
        transform.Find("AnchorTopLeft/LeftWidget").gameObject.SetActive(false);
        _ShuoMing = transform.Find("AnchorTopLeft/ShuoMing").gameObject;
        NameLabel = transform.Find("AnchorTopRight/TweenRoot/NameLabel").GetComponent<UILabel>();
        // The null test is on the field, not on the GameObject: the first call adds a component,
        // and later calls fetch the one already there and run init again.
        if (ServantShowContainerMain == null)
        {
            ServantShowContainerMain = transform.Find("AnchorCenter/ServantShowContainerMain").gameObject.AddComponent<UIServantShowComponent>();
        }
        else
        {
            ServantShowContainerMain = transform.Find("AnchorCenter/ServantShowContainerMain").gameObject.GetComponent<UIServantShowComponent>();
        }
        if (ServantShowContainerFriend == null)
        {
            ServantShowContainerFriend = transform.Find("AnchorCenter/ServantShowContainerFriend").gameObject.AddComponent<UIServantShowComponent>();
        }
        else
        {
            ServantShowContainerFriend = transform.Find("AnchorCenter/ServantShowContainerFriend").gameObject.GetComponent<UIServantShowComponent>();
        }
        ServantShowContainerMain.init();
        ServantShowContainerFriend.init();
        // Both hero displays have their titles turned off right after init.
        ServantShowContainerMain.DisableTitle();
        ServantShowContainerFriend.DisableTitle();
        _ScrollView = transform.Find("AnchorBottomLeft/ServantListPanel").gameObject;
        GameObject uiCenter = transform.Find("AnchorCenter/MiddleRalation").gameObject;
        GameObject titlePanel = transform.Find("AnchorTopRight/TweenRoot/nRalation").gameObject;
        GameObject solderPanel = transform.Find("AnchorTopRight/nSorlder").gameObject;
        GameObject storyPanel = transform.Find("AnchorTopRight/nStrory").gameObject;
        // These blocks test the GameObject itself, so a component already present on the prefab is
        // reused instead of a second one being added.
        if (titlePanel.GetComponent<RalationMainComponent>() == null)
        {
            MainComponent = titlePanel.AddComponent<RalationMainComponent>();
        }
        else
        {
            MainComponent = titlePanel.GetComponent<RalationMainComponent>();
        }
        if (uiCenter.GetComponent<RalationCenterComponent>() == null)
        {
            CenterComponent = uiCenter.AddComponent<RalationCenterComponent>();
        }
        else
        {
            CenterComponent = uiCenter.GetComponent<RalationCenterComponent>();
        }
        if (solderPanel.GetComponent<RalationSolderComponent>() == null)
        {
            SolderComponent = solderPanel.AddComponent<RalationSolderComponent>();
        }
        else
        {
            SolderComponent = solderPanel.GetComponent<RalationSolderComponent>();
        }
        if (storyPanel.GetComponent<RalationStoryComponent>() == null)
        {
            StoryComponent = storyPanel.AddComponent<RalationStoryComponent>();
        }
        else
        {
            StoryComponent = storyPanel.GetComponent<RalationStoryComponent>();
        }

        TipsCompo = transform.Find("AnchorCenter/LessTips").gameObject;
        if (TipsCompo.GetComponent<RalationTipComponent>() == null)
        {
            TipComponent = TipsCompo.AddComponent<RalationTipComponent>();
        }
        else
        {
            TipComponent = TipsCompo.GetComponent<RalationTipComponent>();
        }
        // Attached each time AddReference runs; the handler only rewrites the XianYu label from
        // the live value.
        Player.LocalPlayer.Property.XianYu.CallbackList.Attach(_XianYuValueUpdateCallBack, _OnXianYuValueUpdateCallBack);
    }

    /// <summary>
    /// Destroys only the grey copies held in atlasMap; the source atlases in normalatlasMap are
    /// dropped from the map but not destroyed.
    /// </summary>
    public void ClearAtlas()
    {
        foreach (KeyValuePair<string, GameObject> pair in atlasMap)
        {
            if (pair.Value != null)
            {
                Object.Destroy(pair.Value);
            }
        }
        normalatlasMap.Clear();
        atlasMap.Clear();
    }

    /// <summary>
    /// Remembers the first source atlas seen under each name, then returns the cached grey copy or
    /// builds one by instantiating the atlas and giving it a new material on the "Unlit/Transparent
    /// Greyed" shader that copies the source material's properties.
    /// </summary>
    public UIAtlas GetGrayAtlas(string atlasName, UIAtlas _atlas)
    {
        if (!normalatlasMap.ContainsKey(atlasName))
        {
            normalatlasMap[atlasName] = _atlas.gameObject;
        }
        // A later call with the same name returns the existing copy even if a different _atlas is
        // passed.
        if (atlasMap.ContainsKey(atlasName))
        {
            ///说明之前已经处理了该对象
            return atlasMap[atlasName].GetComponent<UIAtlas>();
        }
        Material m = new Material(Shader.Find("Unlit/Transparent Greyed"));
        UIAtlas newAtlas = (Object.Instantiate(_atlas) as UIAtlas);
        m.CopyPropertiesFromMaterial(_atlas.spriteMaterial);
        newAtlas.spriteMaterial = m;
        atlasMap[atlasName] = newAtlas.gameObject;
        // The copy is kept across scene loads, parented under this panel and deactivated;
        // ClearAtlas is what destroys it.
        Object.DontDestroyOnLoad(newAtlas.gameObject);
        newAtlas.transform.parent = base.transform;
        newAtlas.gameObject.SetActive(false);
        return newAtlas;
    }

    /// <summary>
    /// Returns the source atlas that GetGrayAtlas recorded for this name, else the argument, so
    /// passing a grey copy under a known name yields the original.
    /// </summary>
    public UIAtlas GetAtlas(string atlasName, UIAtlas _atlas)
    {
        if (normalatlasMap.ContainsKey(atlasName))
        {
            return normalatlasMap[atlasName].GetComponent<UIAtlas>();
        }
        return _atlas;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        //返回按钮
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
        //说明
        UIEventListener.Get(_ShuoMing).onClick = HandWidgetClick;
        // Both left-widget toggles share HandWidgetClick, which tells them apart by their parent's
        // name, "visible" or "unvisible".
        UIEventListener.Get(_VisibleTab.transform.Find("box").gameObject).onClick = HandWidgetClick;
        UIEventListener.Get(_unVisibleTab.transform.Find("box").gameObject).onClick = HandWidgetClick;
    }


    /// <summary>
    /// Hides the UP_1 object under the main hero model one second after the coroutine starts.
    /// </summary>
    IEnumerator PlayerStarUp()
    {
        yield return new WaitForSeconds(1f);
        GameObject LvUpTrans = transform.Find("AnchorCenter/ServantShowContainerMain/PlayerModel/UP_1").gameObject;
        LvUpTrans.SetActive(false);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends the fight-power subscription that _SetData attaches.
        _FightPowerUpdateCallBack.End();
    }

    /// <summary>
    /// CurrentHero is set from the template ID only to find the pairing; it is then replaced by
    /// that pairing's first hero, so the main display always shows slot 0 of the pairing.
    /// </summary>
    public void _SetData(int servantTemplateId, bool freshRole = true)
    {
        CurrentHero = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        //查看当前羁绊列表中包含依次羁绊中包含以上武将的为武将加载羁绊
        CurrentRalation = GetRalationSkill();
        // When no pairing holds this hero, the call restarts with template 1001 and the default
        // freshRole of true.
        if (CurrentRalation == null)
        {
            _SetData(1001);
            return;
        }
        // E.g. passing the ID of a pairing's second hero still loads that pairing, with its first
        // hero as CurrentHero and its second hero in the friend display.
        CurrentHero = CurrentRalation.FriendHeroNodeList[0].FriendHero.Data;
        CurrentFriendProperty = LocalPlayerControler.Instance.GetFriendByid(CurrentRalation.ID);
        // With no progress on the pairing, its own ID is written into CurrentFriendProperty so the
        // IntimateID-keyed checks in initRedTips and initSolderDescribe look at this pairing.
        if ((int)CurrentFriendProperty.IntimateID == 0)
        {
            CurrentFriendProperty.IntimateID = (uint)CurrentRalation.ID;
        }
        //根据当前武将获得玩家武将信息
        servantInPlayerProperty =
            (ServantInPlayerProperty)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentHero.ID);
        // The owning window controller is given the same CurrentHero.
        UIRalationWnd _window = (UIRalationWnd)this._controller;
        _window.CurrentHero = CurrentHero;
        // Attached on each call; RemoveEventListener ends it, and ClickInmateItem swaps it out
        // while an activation is pending.
        Player.LocalPlayer.Property.FightPower.CallbackList.Attach(_FightPowerUpdateCallBack, _OnFightPowerUpdateCallBack);
        // freshRole false, as WaitForBreakEffect passes, keeps the current hero models; the tab
        // container is only built on the first call.
        initView(freshRole);
        initTabContainer();
        initRedTips();
    }

    /// <summary>
    /// Tab 0's dot follows RalationMainComponent.CheckShowTips, tab 1's is always hidden, and tab
    /// 2's follows RalationStoryComponent.CheckCanChanlenge, all for
    /// CurrentFriendProperty.IntimateID.
    /// </summary>
    void initRedTips()
    {
        Transform TabContainer = transform.Find("AnchorTopRight/TweenRoot/TabContainer/TabGrid");
        bool Isshow = false;
        for (int i = 0; i < 3; i++)
        {
            // Tabs without a Tips child are skipped, which leaves them out of the result as well.
            Transform TipsCom = TabContainer.Find("Tab" + i + "/Tips");
            if (TipsCom == null)
            {
                continue;
            }
            GameObject Tips = TabContainer.Find("Tab" + i + "/Tips").gameObject;
            if (Tips == null)
            {
                continue;
            }
            if (i == 0)
            {
                if (RalationMainComponent.CheckShowTips((int)CurrentFriendProperty.IntimateID))
                {
                    Tips.SetActive(true);
                    Isshow = true;
                }
                else
                {
                    Tips.SetActive(false);
                }
            }
            else if (i == 1)
            {
                Tips.SetActive(false);
            }
            else if (i == 2)
            {
                if (RalationStoryComponent.CheckCanChanlenge((int)CurrentFriendProperty.IntimateID))
                {
                    Tips.SetActive(true);
                    Isshow = true;
                }
                else
                {
                    Tips.SetActive(false);
                }
            }
        }
        // Publishes on the shared window instance whether any tab shows a dot.
        AllWndInstance.Instance.RalationShipInstance.InTips = Isshow;
    }

    /// <summary>
    /// Built once, the first time the left widget is expanded; its two tabs get sort indexes 0 and
    /// 1 from their order in tabTypes.
    /// </summary>
    void initSolderContainer()
    {
        if (SolderTabContainer != null)
        {
            return;
        }

        List<UIPackageWnd.PackageItemViewTypeEnum> tabTypes = new List<UIPackageWnd.PackageItemViewTypeEnum>();
        tabTypes.Add(UIPackageWnd.PackageItemViewTypeEnum.SolderTab_Solder);
        tabTypes.Add(UIPackageWnd.PackageItemViewTypeEnum.SolderTab_Property);
        //准备tabContainer数据
        List<UITabContainerComponent.TabDataStruct> datas = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < tabTypes.Count; i++)
        {
            UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
            data.SortIndex = i;
            // TabIndex carries the enum value and SortIndex the position; the click handlers
            // switch on SortIndex.
            data.TabIndex = (int)tabTypes[i];
            data.TabName = TabName(tabTypes[i]);
            datas.Add(data);
        }

        GameObject converStyleGP = transform.Find("AnchorTopLeft/LeftWidget/visible/TabContainer").gameObject;
        SolderTabContainer = converStyleGP.AddComponent<UITabContainerComponent>();
        SolderTabContainer.init(_SolderTabOnclick);
        // The container opens on SolderTab_Solder, the first type in the list.
        SolderTabContainer.SetData(datas, (int)tabTypes[0], true);
    }

    /// <summary>
    /// Built once per panel; later calls return at once, so tab names and the starting tab are
    /// fixed from the first _SetData.
    /// </summary>
    public void initTabContainer()
    {
        if (tabContainerComponent != null)
        {
            return;
        }

        List<UIPackageWnd.PackageItemViewTypeEnum> tabTypes = new List<UIPackageWnd.PackageItemViewTypeEnum>();
        // Order here gives SortIndex 0, 1 and 2, which UpDateHeadView maps to the main, solder and
        // story panels.
        tabTypes.Add(UIPackageWnd.PackageItemViewTypeEnum.Servant_AtkType_YUANCHENG);
        tabTypes.Add(UIPackageWnd.PackageItemViewTypeEnum.RalationSolder);
        tabTypes.Add(UIPackageWnd.PackageItemViewTypeEnum.RalationStrory);

        //准备tabContainer数据
        List<UITabContainerComponent.TabDataStruct> datas = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < tabTypes.Count; i++)
        {
            UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
            data.SortIndex = i;
            data.TabIndex = (int)tabTypes[i];
            data.TabName = TabName(tabTypes[i]);
            datas.Add(data);
        }

        GameObject converStyleGP = transform.Find("AnchorTopRight/TweenRoot/TabContainer").gameObject;
        tabContainerComponent = converStyleGP.AddComponent<UITabContainerComponent>();
        tabContainerComponent.init(_TabOnClick);
        // The starting tab comes from RalationShipInstance.defaultTabType, which is then reset to
        // the first tab so a request for another tab applies only to this build.
        tabContainerComponent.SetData(datas, (int)AllWndInstance.Instance.RalationShipInstance.defaultTabType, true);

        AllWndInstance.Instance.RalationShipInstance.defaultTabType = UIPackageWnd.PackageItemViewTypeEnum.Servant_AtkType_YUANCHENG;
    }

    /// <summary>
    /// Maps the five tab types used in this class to UI text entries; any other type yields an
    /// empty string.
    /// </summary>
    string TabName(UIPackageWnd.PackageItemViewTypeEnum viewType)
    {
        string name = string.Empty;
        switch (viewType)
        {
            case UIPackageWnd.PackageItemViewTypeEnum.Servant_AtkType_YUANCHENG:
                name = ViSealedDB<UITextStruct>.GetData(104330).Name;
                break;
            case UIPackageWnd.PackageItemViewTypeEnum.RalationSolder:
                name = ViSealedDB<UITextStruct>.GetData(104340).Name;
                break;
            case UIPackageWnd.PackageItemViewTypeEnum.RalationStrory:
                name = ViSealedDB<UITextStruct>.GetData(104350).Name;
                break;
            case UIPackageWnd.PackageItemViewTypeEnum.SolderTab_Solder:
                name = ViSealedDB<UITextStruct>.GetData(104360).Name;
                break;
            case UIPackageWnd.PackageItemViewTypeEnum.SolderTab_Property:
                name = ViSealedDB<UITextStruct>.GetData(104370).Name;
                break;
        }
        return name;
    }

    /// <summary>
    /// Clicks are ignored while the centre view disables input. At level 0 only SortIndex 0 opens
    /// and any other tab shows a notice, e.g. clicking the story tab of an unlevelled pairing
    /// leaves the selection unchanged.
    /// </summary>
    void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        if (CenterComponent.DisabledInput)
        {
            return;
        }
        if (CurrentFriendProperty.IntimateLevel == 0 && data.SortIndex != 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104380).Name);
            return;
        }
        Component.UpdateTabSelectView(data);
        UpDateHeadView(data);
    }

    void _SolderTabOnclick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        Component.UpdateTabSelectView(data);
        UpSolderDateHeadView(data);
    }

    void UpSolderDateHeadView(UITabContainerComponent.TabDataStruct herohead)
    {
        // Recorded so the level-up callbacks know which description on the left to rebuild.
        TabClickIndex = herohead.SortIndex;
        switch (herohead.SortIndex)
        {
            case 0:
                initSolderDescribe();
                break;
            case 1:
                initPropertyDes();
                break;
        }
    }

    /// <summary>
    /// 刷新面板
    /// </summary>
    public void UpdateView()
    {
        MainComponent.UpdateView();
        SolderComponent.UpdateView();
        // The story view is refreshed only when the last level-up callback asked for it, or after
        // a new row was picked.
        if (_RefreshStrory)
        {
            StoryComponent.UpdateView();
        }
    }

    void UpDateHeadView(UITabContainerComponent.TabDataStruct herohead)
    {
        // Each sort index shows exactly one of the three child panels and sets the heading text;
        // any other index changes nothing.
        switch (herohead.SortIndex)
        {
            case 0:
                MainComponent.SetShow(true);
                SolderComponent.SetShow(false);
                StoryComponent.SetShow(false);
                ResetStroryView();
                NameLabel.text = ViSealedDB<UITextStruct>.GetData(104390).Name;
                break;
            case 1:
                MainComponent.SetShow(false);
                SolderComponent.SetShow(true);
                StoryComponent.SetShow(false);
                ResetStroryView();
                NameLabel.text = ViSealedDB<UITextStruct>.GetData(104400).Name;
                break;
            case 2:
                MainComponent.SetShow(false);
                SolderComponent.SetShow(false);
                StoryComponent.SetShow(true);
                NameLabel.text = ViSealedDB<UITextStruct>.GetData(104410).Name;
                break;
        }
    }

    void InitStrotyView()
    {
    }

    void ResetStroryView()
    {
    }

    /// <summary>
    /// Scans every pairing in table order, matching CurrentHero against slot 0 and then slot 1; the
    /// first match wins, so a hero in several pairings always gets the earliest one.
    /// </summary>
    FriendshipStruct GetRalationSkill()
    {
        List<FriendshipStruct> list = ViSealedDB<FriendshipStruct>.Datas;
        for (int i = 0; i < list.Count; i++)
        {
            // Each pairing is read at node indexes 0 and 1, so every record in the table needs at
            // least two hero nodes.
            if (list[i].FriendHeroNodeList[0].FriendHero.Data.ID == CurrentHero.ID)
            {
                return list[i];
            }
            else if (list[i].FriendHeroNodeList[1].FriendHero.Data.ID == CurrentHero.ID)
            {
                return list[i];
            }
        }
        // No match gives null, which _SetData answers by retrying with template 1001.
        return null;
    }

    /// <summary>
    /// Rebuilds models (optionally), child components, list and title in that order; the screen fit
    /// waits one frame in a coroutine.
    /// </summary>
    void initView(bool freshRole = true)
    {
        if (freshRole)
        {
            InitRole();
        }
        initComponent();
        InitScrollView();
        InitTitle();
        StartCoroutine(DelayFitScreen());
        if (CurrentFriendProperty.IntimateID == 0)
            return;
    }

    /// <summary>
    /// Waits a frame, then for the 960x640 and 1024x768 resolution cases narrows the list's clip
    /// region, moves its tween range and shifts the drag area; other resolutions keep the prefab
    /// layout.
    /// </summary>
    IEnumerator DelayFitScreen()
    {
        yield return null;
        var ScreenResolution = AllWndInstance.Instance.MainWndInstance.ScreenResolution();
        if (ScreenResolution == ResolutionEnmu.Resolution_960_640 || ScreenResolution == ResolutionEnmu.Resolution_1024_768)
        {
            Transform scrollTrans = PlayerInmateScroll.GetScrollView().transform;
            scrollTrans.GetComponent<UIPanel>().baseClipRegion = new Vector4(-10f, 8, 960f, 127);
            scrollTrans.GetComponent<TweenPosition>().from = new Vector3(500f, -125f, -700f);
            scrollTrans.GetComponent<TweenPosition>().to = new Vector3(500f, 50f, -700f);
            PlayerInmateScroll.DragView.transform.localPosition = new Vector3(75f, 0f, 0f);
        }
    }

    /// <summary>
    /// Every child component is keyed by CurrentRalation.ID; the centre and solder components get
    /// callbacks back into this panel, and the solder one also gets ShowTips for conditions it
    /// reports.
    /// </summary>
    void initComponent()
    {
        CenterComponent.Init(CurrentRalation.ID, OnLevelUpCallBack);
        MainComponent.Init(CurrentRalation.ID);
        SolderComponent.Init(CurrentRalation.ID, OnSolderUpCallBack);
        // Story init is skipped when the last level-up callback passed false, so the story view
        // keeps its current state.
        if (_RefreshStrory)
        {
            StoryComponent.Init(CurrentRalation.ID, this._GetController());
        }
        SolderComponent.SetDelegate(ShowTips);
    }

    /// <summary>
    /// Activates the tip object if needed and forwards the condition type, pairing ID and parameter
    /// unchanged.
    /// </summary>
    void ShowTips(int ConditionType, int intimateId, int parem1)
    {
        if (!TipsCompo.activeSelf)
        {
            TipsCompo.SetActive(true);
        }
        TipComponent.Init(ConditionType, intimateId, parem1);
    }

    //中间羁绊升级的回调服务器,设置是否刷新剧情
    void OnLevelUpCallBack(bool RefreshStory)
    {
        // The reload runs in a coroutine so the centre's break animation can finish before data is
        // rebuilt.
        StartCoroutine(WaitForBreakEffect(RefreshStory));
    }

    /// <summary>
    /// Only the BREAK state waits 2 seconds, and it resets the state to NULL first, so a following
    /// callback does not wait again.
    /// </summary>
    IEnumerator WaitForBreakEffect(bool IsRefreshStory)
    {
        if (CenterComponent != null)
        {
            //先中间羁绊界面播动画2秒左右，再刷新服务器数据
            if (CenterComponent.CurrentRalationState == RalationCenterComponent.RalationState.RALATION_STATE_BREAK)
            {
                CenterComponent.CurrentRalationState = RalationCenterComponent.RalationState.RALATION_STATE_NULL;
                yield return new WaitForSeconds(2f);
            }
        }
        _RefreshStrory = IsRefreshStory;
        // When the attribute tab on the left is the active one, it is rebuilt before the data
        // reload.
        if (TabClickIndex == 1)
        {
            initPropertyDes();
        }
        // freshRole false rebuilds everything except the hero models; UpdateView then refreshes
        // the child panels under the new _RefreshStrory value.
        _SetData(CurrentHero.ID, false);
        UpdateView();
        yield return null;
    }

    //右侧的升级成功后的回调
    void OnSolderUpCallBack(bool RefreshStory)
    {
        // Lighter refresh than the centre path, with no _SetData: the restraint description if its
        // tab is active, then title, red dots and list. The RefreshStory argument is not used.
        if (TabClickIndex == 0)
        {
            initSolderDescribe();
        }
        InitTitle();
        initRedTips();
        InitScrollView();
    }

    //初始化顶部数据
    void InitTitle()
    {
        // Level 0 shows both hero names joined by "·" in white with an empty level; otherwise both
        // labels take the colour string of the current level item and the level shows as "+N",
        // e.g. level 3 gives colour + "+3".
        UILabel _NameLabel = transform.Find("AnchorCenter/Name").GetComponent<UILabel>();
        UILabel _LevelLabel = transform.Find("AnchorCenter/level").GetComponent<UILabel>();
        if (CurrentFriendProperty.IntimateLevel == 0)
        {
            _NameLabel.text = "[ffffff]" + CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.Name + "·" + CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.Name;
            _LevelLabel.text = "[ffffff]";
        }
        else
        {
            string ColorString = RalationCenterComponent.GetCurrentLevelItem(CurrentFriendProperty.IntimateID).ColorStr;
            _NameLabel.text = ColorString + CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.Name + "·" + CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.Name;
            _LevelLabel.text = ColorString + "+" + CurrentFriendProperty.IntimateLevel.ToString();
        }
        Transform xianyPosition = transform.Find("AnchorTopRight/MoneyWidget/ActionWidget");
        // Screens narrower than 1.66 width to height, e.g. 1024/768 ≈ 1.33, place the currency
        // widget differently from wider ones such as 1920/1080 ≈ 1.78.
        if ((Screen.width / (float)Screen.height) < 1.66)
            xianyPosition.localPosition = new Vector3(125, 220, 0);
        else
            xianyPosition.localPosition = new Vector3(89, 290, 0);
        UILabel _XianyLable = transform.Find("AnchorTopRight/MoneyWidget/ActionWidget/Label").GetComponent<UILabel>();
        _XianyLable.text = Player.LocalPlayer.Property.XianYu.Value.ToString();
        GameObject Add = transform.Find("AnchorTopRight/MoneyWidget/ActionWidget/add").gameObject;
        // Assigning onClick replaces the handler, so calling InitTitle again does not stack buy
        // handlers.
        UIEventListener.Get(Add).onClick = GouyuBuyClick;
    }

    //初始化列表
    void InitScrollView()
    {
        //先创建羁绊列表
        _allFriendList = new List<FriendshipStruct>(ViSealedDB<FriendshipStruct>.Datas);//分工作武将和技能加的羁绊,技能加的羁绊
        // Table entry 0 is dropped, so list row i is table entry i+1; ClickIndex and ActiveIndex
        // are indexes into this shortened list.
        _allFriendList.RemoveAt(0);
        //界面的相关显示
        if (PlayerInmateScroll == null)
        {
            // The scroll view is created once with 110x124 cells; later calls reuse it and ask
            // AddItem for rows for the current count.
            PlayerInmateScroll = new UIScrollViewExt();
            PlayerInmateScroll.CreateScrollView(_ScrollView, new Vector2(110, 124), preFabName, UIScrollView.Movement.Horizontal, _allFriendList.Count);
        }
        Transform scrollTrans = PlayerInmateScroll.GetScrollView().transform;
        List<Transform> list = PlayerInmateScroll.AddItem(_allFriendList.Count);
        // Ten or more rows keep dragging on even when they fit; fewer let the view switch drag off
        // when its content fits.
        if (list.Count >= 10)
        {
            PlayerInmateScroll.GetScrollView().disableDragIfFits = false;
        }
        else
        {
            PlayerInmateScroll.GetScrollView().disableDragIfFits = true;
        }
        for (int i = 0; i < list.Count; i++)
        {
            InitItem(_allFriendList[i], list[i], i);
            // Every row routes to HandWidgetClick, which recovers the index from the name set in
            // InitItem.
            UIEventListener.Get(list[i].gameObject).onClick = HandWidgetClick;
        }
    }

    //根据羁绊信息初始化列表某个位置的预制信息
    void InitItem(FriendshipStruct friendInfo, Transform fillTrans, int index)
    {
        FriendshipProperty _property = LocalPlayerControler.Instance.GetFriendByid(friendInfo.ID);
        //设置预设名称
        fillTrans.name = preFabName + index;
        //激活同时需要联动技能激活预设信息
        fillTrans.Find("CountLabel").gameObject.SetActive(false);
        // Count label, glow and dot are hidden first and each is turned on below only when its
        // case applies.
        fillTrans.Find("Effect_qingyuan_touxiang").gameObject.SetActive(false);
        fillTrans.Find("Tips").gameObject.SetActive(false);
        UISprite color = fillTrans.Find("RankBg").GetComponent<UISprite>();
        // The frame sprite comes from the colour string of the pairing's skill level item.
        string levelString = CenterComponent.GetSkillLevelItem(friendInfo.ID).ColorStr;
        color.spriteName = RalationCenterComponent.GetColorHead(levelString);
        color.color = Color.white;
        UITexture icon = fillTrans.Find("Icon").GetComponent<UITexture>();
        // Activated pairings get the normal icon, plus a dot when the main tips, story challenge
        // or level-up check holds.
        if (LocalPlayerControler.Instance.GetFriendByid(friendInfo.ID).IntimateID != 0)
        {
            UICommonItemHeadComponent.SetSkillIconTexture(icon, friendInfo.FriendIconName);
            if (RalationMainComponent.CheckShowTips(friendInfo.ID) || RalationStoryComponent.CheckCanChanlenge(friendInfo.ID) || RalationCenterComponent.checkCanLevelUp((uint)friendInfo.ID))
            {
                fillTrans.Find("Tips").gameObject.SetActive(true);
            }
        }
        else
        {
            // Unactivated pairings get the icon with false as the third argument, and show the
            // count, glow and dot only when both heroes are owned and XianYu is at least
            // GouYuComplexNeed, the same conditions ClickInmateItem checks before sending an
            // activation.
            UICommonItemHeadComponent.SetSkillIconTexture(icon, friendInfo.FriendIconName, false);
            if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(_allFriendList[index].FriendHeroNodeList[0].FriendHero.Data.ID) != null
               && LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(_allFriendList[index].FriendHeroNodeList[1].FriendHero.Data.ID) != null
               && friendInfo.GouYuComplexNeed <= Player.LocalPlayer.Property.XianYu.Value
                )
            {
                fillTrans.Find("CountLabel").gameObject.SetActive(true);
                fillTrans.Find("Effect_qingyuan_touxiang").gameObject.SetActive(true);
                // Both glow layers take the parent panel as render root and a renderQueue of 3.
                UIPanel parentPanel = transform.parent.GetComponent<UIPanel>();
                UIRenderQueue liuguang1 = fillTrans.Find("Effect_qingyuan_touxiang/qingyuan_liuguang/11").GetComponent<UIRenderQueue>();
                UIRenderQueue liuguang2 = fillTrans.Find("Effect_qingyuan_touxiang/qingyuan_liuguang1/11").GetComponent<UIRenderQueue>();
                liuguang1.RenderRoot = parentPanel;
                liuguang2.RenderRoot = parentPanel;
                liuguang1.renderQueue = 3;
                liuguang2.renderQueue = 3;
                fillTrans.Find("Tips").gameObject.SetActive(true);
            }
        }
        //当前技能高亮,当前点击技能前,当前技能都不高亮
        if (ClickIndex == index)
        {
            fillTrans.Find("SelectView").gameObject.SetActive(true);
        }
        else
        {
            fillTrans.Find("SelectView").gameObject.SetActive(false);
        }
    }

    //初始化英雄以及英雄特写形象
    void InitRole()
    {
        // Nothing happens before _SetData has set a hero.
        if (CurrentHero == null)
        {
            return;
        }
        // The main display always shows servantInPlayerProperty; the friend display shows the slot
        // 1 hero only if the player owns it, otherwise it is hidden and ParentHero cleared.
        ServantShowContainerMain.SetData(servantInPlayerProperty, "SpecialSkill20", 0, false, true);
        if (CurrentRalation != null)
        {
            ReceiveDataServantInPlayerProperty receiveData = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.ID);
            if (receiveData != null)
            {
                if (!ServantShowContainerFriend.gameObject.activeSelf)
                {
                    ServantShowContainerFriend.gameObject.SetActive(true);
                }
                ServantShowContainerFriend.SetData((ServantInPlayerProperty)receiveData, "SpecialSkill20", 0, false, true);
                ParentHero = CurrentRalation.FriendHeroNodeList[1].FriendHero.Data;
            }
            else
            {
                ParentHero = null;
                ServantShowContainerFriend.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rereads the live value instead of the node passed in.
    /// </summary>
    void _OnXianYuValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        UILabel _XianyLable = transform.Find("AnchorTopRight/MoneyWidget/ActionWidget/Label").GetComponent<UILabel>();
        _XianyLable.text = Player.LocalPlayer.Property.XianYu.Value.ToString();
    }

    /// <summary>
    /// Blocked while centre input is disabled; otherwise opens the XianYu purchase prompt.
    /// </summary>
    void GouyuBuyClick(GameObject go)
    {
        if (CenterComponent.DisabledInput)
        {
            return;
        }
        LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_XIANYU, AllWndInstance.Instance.RalationShipInstance);
    }

    //点击事件
    void HandWidgetClick(GameObject obj)
    {
        // One handler serves the left toggles, the rule button and the list rows: it switches on
        // the parent's name first, then checks the object's own name.
        if (CenterComponent.DisabledInput)
        {
            return;
        }
        string parentName = obj.transform.parent.name;
        switch (parentName)
        {
            case "GoldWidget":
                break;
            case "ActionWidget":
                break;
            //左边扩展选项
            case "unvisible":
                // Expanding builds the left tab container on first use; collapsing just swaps
                // which holder is active.
                _VisibleTab.SetActive(true);
                _unVisibleTab.SetActive(false);
                initSolderContainer();
                break;
            case "visible":
                _unVisibleTab.SetActive(true);
                _VisibleTab.SetActive(false);
                break;
        }
        if (obj.transform.name == "ShuoMing")
        {
            // Opens the rule view as a child window and fills it with fixed rule entries.
            _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
            AllWndInstance.Instance.RuleViewWndInstance.SetData(409, 410, 413, true);
        }

        string name = obj.transform.name;
        // Row names are preFabName plus index, e.g. "RalationItem7" parses to 7 and selects
        // _allFriendList[7].
        if (name.Contains(preFabName))
        {
            int index = int.Parse(name.Substring(preFabName.Length));
            ClickInmateItem(index);
            return;
        }
    }

    //点击卡牌的方法
    void ClickInmateItem(int Index)
    {
        // A repeat click on the highlighted row is ignored only once the shown pairing has a
        // level; at level 0 it falls through, so that row can still be activated.
        if (ClickIndex == Index && CurrentFriendProperty.IntimateLevel > 0)
        {
            //同一个索引
            return;
        }
        FriendshipStruct RalationId = _allFriendList[Index];
        HeroStruct restraintHero = RalationId.FriendHeroNodeList[0].FriendHero.Data;
        HeroStruct inimateHero = RalationId.FriendHeroNodeList[1].FriendHero.Data;
        // For an unactivated pairing, a missing hero or short XianYu opens the message window with
        // the reason; otherwise an activation request is sent and Update picks up the result.
        if (LocalPlayerControler.Instance.GetFriendByid(RalationId.ID).IntimateID == 0)
        {
            //增加糯米国弹出组队的提示激活条件提示是否显示的判断
            if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(RalationId.FriendHeroNodeList[0].FriendHero.Data.ID) == null
                || LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(RalationId.FriendHeroNodeList[1].FriendHero.Data.ID) == null)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG);
                AllWndInstance.Instance.RalationMsgWndInstance.SetData(RalationId, MsgType.TYPE_LESSHERO);
                return;
            }
            //检查羁绊的需求是否满足
            else if (Player.LocalPlayer.Property.XianYu.Value < RalationId.GouYuComplexNeed)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG);
                AllWndInstance.Instance.RalationMsgWndInstance.SetData(RalationId, MsgType.TYPE_LESSXIANYU);
                return;
            }
            //发送激活
            ActiveIndex = Index;
            // Setting the shared flag makes Update poll this row every frame.
            UIRalationMsg.Sended = true;
            // The fight-power subscription is swapped: the new callback fires once, ends itself
            // and attaches the regular one again.
            _FightPowerUpdateCallBack.End();
            Player.LocalPlayer.Property.FightPower.CallbackList.Attach(_newFightPowerUpdateCallBack, _OnNewFightPowerUpdateCallBack);
            PlayerCellInvoker.PlayerRequestActiveSkill(Player.LocalPlayer, (uint)RalationId.ID);
            return;
        }
        // Activated pairing: highlight it, allow story refresh, and reload with its first hero.
        ClickIndex = Index;
        ActiveIndex = Index;
        _RefreshStrory = true;
        _SetData(_allFriendList[Index].FriendHeroNodeList[0].FriendHero.Data.ID);
    }

    void initSolderDescribe()
    {
        // Hides all five groups, then builds two parallel newline-separated strings of attribute
        // names and values from this pairing's restraint additions.
        DisableAllTemp();
        string NameTitle = null;
        string DesTitle = null;
        UILabel NameLabel = _VisibleTab.transform.Find("Label").GetComponent<UILabel>();
        UILabel ValueLabel = _VisibleTab.transform.Find("LabelAdd").GetComponent<UILabel>();
        UILabel TalentTitle = _VisibleTab.transform.Find("TalentTitle").GetComponent<UILabel>();
        Dictionary<int, int> Addition = SolderComponent.GetRestainAdd((int)CurrentFriendProperty.IntimateID);
        foreach (KeyValuePair<int, int> pair in Addition)
        {
            NameTitle += ViSealedDB<AttributeNameStruct>.Data(pair.Key).Name + "\n";
            AttributeNameStruct data = ViSealedDB<AttributeNameStruct>.Data(pair.Key);
            if (data.IsPercent.Value == 1)
            {
                // The value is divided by 100 with integer division before "%", e.g. 1250 shows as
                // "+12%" and 99 as "+0%".
                DesTitle += "+" + (pair.Value / 100) + "%" + "\n";
            }
            else
            {
                DesTitle += "+" + pair.Value + "\n";
            }
        }

        // One group per two attributes, rounded up: 3 entries give 2 groups, 4 give 2 and 5 give
        // 3.
        for (int i = 0; i < ((Addition.Count + 1) / 2); i++)
        {
            _VisibleTab.transform.Find("itemRoot/Group" + i).gameObject.SetActive(true);
        }
        NameLabel.text = NameTitle;
        ValueLabel.text = DesTitle;
        TalentTitle.text = ViSealedDB<UITextStruct>.GetData(104440).Name;
    }

    void initPropertyDes()
    {
        // Same layout as initSolderDescribe, but the additions come from
        // RalationMainComponent.GetAllAttributeAdd and the heading text differs.
        DisableAllTemp();
        string NameTitle = null;
        string DesTitle = null;
        UILabel NameLabel = _VisibleTab.transform.Find("Label").GetComponent<UILabel>();
        UILabel ValueLabel = _VisibleTab.transform.Find("LabelAdd").GetComponent<UILabel>();
        UILabel TalentTitle = _VisibleTab.transform.Find("TalentTitle").GetComponent<UILabel>();
        Dictionary<int, int> Addition = new Dictionary<int, int>();
        // The source is copied into a fresh dictionary, so the source is left unmodified.
        Dictionary<int, int> top1 = RalationMainComponent.GetAllAttributeAdd();
        //合并字典
        foreach (KeyValuePair<int, int> pair in top1)
        {
            if (Addition.ContainsKey(pair.Key))
            {
                Addition[pair.Key] += pair.Value;
            }
            else
            {
                Addition.Add(pair.Key, pair.Value);
            }
        }

        foreach (KeyValuePair<int, int> pair in Addition)
        {
            AttributeNameStruct data = ViSealedDB<AttributeNameStruct>.Data(pair.Key);
            NameTitle += ViSealedDB<AttributeNameStruct>.Data(pair.Key).Name + "\n";
            if (data.IsPercent.Value == 1)
            {
                // Percent values use the same integer division by 100 as the restraint list.
                DesTitle += "+" + (pair.Value / 100) + "%" + "\n";
            }
            else
            {
                DesTitle += "+" + pair.Value + "\n";
            }
        }

        // Same rounding-up rule: one group per two attributes.
        for (int i = 0; i < ((Addition.Count + 1) / 2); i++)
        {
            _VisibleTab.transform.Find("itemRoot/Group" + i).gameObject.SetActive(true);
        }
        NameLabel.text = NameTitle;
        ValueLabel.text = DesTitle;
        TalentTitle.text = ViSealedDB<UITextStruct>.GetData(104450).Name;
    }

    void DisableAllTemp()
    {
        // Hides Group0 to Group4; both description builders call it first, so groups left on from
        // the other tab are cleared.
        for (int i = 0; i < 5; i++)
        {
            _VisibleTab.transform.Find("itemRoot/Group" + i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 天命的点击回调方法
    /// </summary>
    void ClickTelentItem(int index)
    {
        // Acts only for an activated pairing whose talent level has reached index; below it shows
        // an already-active notice and equal opens the challenge window, e.g. TalentLevel 2: index
        // 1 gives the notice, 2 the challenge and 3 nothing.
        if (CurrentFriendProperty.IntimateID > 0 && CurrentFriendProperty.TalentLevel >= index)
        {
            if (CurrentFriendProperty.TalentLevel > index)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(1115));//已激活
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONCHALENGE);
                AllWndInstance.Instance.RalationChalengeInstance.SetData(CurrentRalation, index);
            }
        }
    }

    void Update()
    {
        // Polls each frame but returns at once unless an activation was sent or the centre view
        // finished a level-up.
        if (!UIRalationMsg.Sended && !CenterComponent.levelUpFinished)
        {
            return;
        }
        if (CenterComponent.levelUpFinished)
        {
            CenterComponent.levelUpFinished = false;
            // FindIndex returns -1 for the table's first entry, which the list omits; ActiveIndex
            // then keeps its old value.
            int levelIndex = _allFriendList.FindIndex(f => f.ID == CurrentRalation.ID);
            if (levelIndex >= 0)
            {
                ActiveIndex = levelIndex;
            }
        }
        // Nothing more happens until the watched pairing has a nonzero level, so the flag stays
        // set and this runs each frame until the server data arrives.
        FriendshipProperty fp = LocalPlayerControler.Instance.GetFriendByid(_allFriendList[ActiveIndex].ID);
        if (fp.IntimateLevel != 0)
        {
            UIRalationMsg.Sended = false;
            //获得当前激活的羁绊,并显示发光动画
            Transform mt = CenterComponent.transform;
            // Level 1 with 0 experience counts as a fresh activation: the glow is turned off and
            // on to restart it, and the message window closed.
            if (fp.IntimateLevel == 1 && fp.IntimateExp == 0)
            {
                mt.Find("Effect_qingyuan_shengji").gameObject.SetActive(false);
                mt.Find("Effect_qingyuan_shengji").gameObject.SetActive(true);
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG);
            }
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[7], 150, 1);
            // A talent level that differs from the shown pairing's property queues the fate window
            // with the watched pairing's first talent skill.
            if (fp.TalentLevel != CurrentFriendProperty.TalentLevel)
            {
                DelayShowWindow.Instance.AddCallBackWindow(typeof(FateTipWnd), oncloseCallback, _allFriendList[ActiveIndex].FriendTalentSkillNodeList[0].FriendSkill.Data, null);
            }
            // The glow is hidden again after 3 seconds.
            StartCoroutine("StopEffects");
            // Reloads with the watched pairing's first hero and then refreshes every child panel.
            _SetData(_allFriendList[ActiveIndex].FriendHeroNodeList[0].FriendHero.Data.ID);
            UpdateView();
        }
    }

    /// <summary>
    /// p1 is the talent skill queued by Update; a null skill or one with ID 0 shows nothing.
    /// </summary>
    void oncloseCallback(object p1, object p2)
    {
        SpellStruct3 sp1 = (SpellStruct3)p1;
        if (sp1 != null && sp1.ID != 0)
        {
            AllWndInstance.Instance.FateTipWnd.ShowSkill(sp1);
        }
    }

    //停止光环动画
    IEnumerator StopEffects()
    {
        yield return new WaitForSeconds(3f);
        transform.Find("AnchorCenter/MiddleRalation/Effect_qingyuan_shengji").gameObject.SetActive(false);
    }

    //点击返回
    void _BackBtnOnClick(GameObject go)
    {
        // Plays a sound, closes this panel, then sends its parent controller back.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
        this._ClientClose();
        this._GetController().GetParent().Back();
    }

    void _Close()
    {
        this._ClientClose();
        this._GetController().GetParent().Back();
    }

    /// <summary>
    /// One-shot: the first fight-power change after an activation ends this subscription and
    /// attaches the regular one again.
    /// </summary>
    void _OnNewFightPowerUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        int CurrentNumber = (int)Player.LocalPlayer.Property.FightPower.Value;
        _newFightPowerUpdateCallBack.End();
        Player.LocalPlayer.Property.FightPower.CallbackList.Attach(_FightPowerUpdateCallBack, _OnFightPowerUpdateCallBack);
    }

    void _OnFightPowerUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // Ignored when there is no previous value, or while the centre view blocks input.
        if (oldValue == null)
        {
            return;
        }
        ///羁绊不播流动效果
        if (CenterComponent.DisabledInput)
        {
            return;
        }

        int Add = 0;
        Add = (int)Player.LocalPlayer.Property.FightPower.Value;
        int OldNumber = (int)oldValue;
    }

    void OnFightPowerCallBack()
    {
        // Queues the fight-power window with onCloseFightPower as its close handler.
        DelayShowWindow.Instance.AddCallBackWindow(typeof(FightPowerUpWnd), onCloseFightPower, null, null);
    }

    void onCloseFightPower(object p1, object p2)
    {
        int Add = (int)Player.LocalPlayer.Property.FightPower.Value;
    }

    public void ReconnectHandle()
    {
        // Only flags the centre component; before AddReference has set it, this does nothing.
        if (CenterComponent != null)
        {
            CenterComponent.IsReconnect = true;
        }
    }
}
