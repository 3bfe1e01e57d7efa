/*
 * Runs a formation screen where the player places up to three heroes into slots 0 to 2 and then
 * starts one of many battle types. Show reloads the slot map from BattleFormationManager for the
 * current battle queue and calls initView. initView rebuilds the hero head strip, builds the
 * filter tabs on first use, and rebuilds the slot cells. The drag, enter and leave handlers change
 * _formationDic (slot index to hero template id, 0 meaning empty) and then redraw the slots, which
 * also recomputes the power label and the info panel. The fight button saves the map and sends the
 * request that matches the window's formation type; the back button plays the closing tween and
 * closes the panel after it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Assets.Script.Game;

/// <summary>
/// Show, initView and the click handlers use objects that AddReference looks up, so AddReference
/// has to have run before any of them.
/// </summary>
public class UIFormationComponent : BaseWinPanel
{
    // Left Top
    private GameObject _backBtn;

    private GameObject _battleBtn;
    private GameObject _saveBtn;


    private GameObject rolePrefab;
    private GameObject CellPrefab;

    private UIScrollView HeadPanel;
    private UIGrid Grid;

    private UILabel CombatLabel; // 战力战力值

    private UILabel TipLevelLabel; // 限制等级与性别说明

    private GameObject ServantAvatarPools;

    private UITabContainerComponent tabContainer;

    private UILabel LabJiangHoFangNotice;//江湖坊入口文字

    UIFormationInfoComponent InfoComponent = null;

    private UIFormationShipWnd FormationShipWnd;

    /// <summary>
    /// Keys are slot indices 0 to 2 and values are hero template ids. A value of 0 or a missing key
    /// both count as an empty slot. Show replaces this reference with the dictionary
    /// BattleFormationManager returns for the current battle queue id.
    /// </summary>
    private Dictionary<int, int> _formationDic = new Dictionary<int, int>(); // 阵型：位置->id

    /// <summary>
    /// Setting this replaces the map without redrawing anything, so whoever sets it has to trigger
    /// a refresh.
    /// </summary>
    public Dictionary<int, int> FormationDic
    {
        get { return _formationDic; }
        set { _formationDic = value; }
    }

    /// <summary>
    /// Holds one cell per head built by initServantHeadView, so the strip can be destroyed on
    /// rebuild and searched by template id.
    /// </summary>
    private List<UIFormationRoleCellComponent> ServantHeadComponents =
        new List<UIFormationRoleCellComponent>();

    /// <summary>
    /// Found under AnchorCenter/FightPowerTips. It asks for confirmation before a fight whose team
    /// power falls too far below the recommended power.
    /// </summary>
    private FightPowerTipsMgr fightPowerTipsMakeSureMgr;//战力提示二次确定Mgr

    /// <summary>
    /// AddReference hides this label. Only MyOnEnableHandle shows it, for the faction copy
    /// countdown.
    /// </summary>
    private UILabel PrepareCDLb;

    /// <summary>
    /// Each Show takes the slot map again from BattleFormationManager for IBattleQueueID, then
    /// initView builds every view from that map.
    /// </summary>
    public override void Show()
    {
        base.Show();

        // 如果是江湖,则把进入的坐标重置为主城的
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            // In the JiangHu space, the manual character's root position becomes the re-entry
            // point. World x and z go into the first two ViVector3 components, with 0 as the
            // third.
            var position = cCharacterManager.Instance.Manual.RootPosition;
            LocalPlayerControler.Instance.SetManualEnterPos(new ViVector3(position.x, position.z, 0f), (uint)ConstValue.JiangHuSpaceID.Value);
        }

        // At 960x640 and 1024x768 the head strip moves to y=60, its clip region becomes 860x140,
        // and the grid moves to x=-370. When a TweenPosition exists, its target is changed instead
        // of the position, so the tween ends at the new spot rather than overwriting it.
        var screenResolv = AllWndInstance.Instance.MainWndInstance.ScreenResolution();
        var headPanelTween = HeadPanel.transform.GetComponent<TweenPosition>();
        if (ResolutionEnmu.Resolution_960_640 == screenResolv ||
            ResolutionEnmu.Resolution_1024_768 == screenResolv)
        {
            var tmpPos = new Vector3(0.0f, 60.0f, 0.0f);
            if (headPanelTween != null)
                headPanelTween.to = tmpPos;
            else
                HeadPanel.transform.localPosition = tmpPos;


            HeadPanel.GetComponent<UIPanel>().baseClipRegion = new Vector4(0.0f, 0.0f, 860f, 140f);

            Grid.transform.localPosition = new Vector3(-370.0f, 0.0f, 0.0f);
        }

        _formationDic = BattleFormationManager.Instance.FormationDic(
            AllWndInstance.Instance.FormationWndInstance.IBattleQueueID);
        initView();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Every child is found by a fixed path. A renamed node makes Find return null, and the
    /// .gameObject access after it then throws. The tab container, info component and ship window
    /// are each created only once, guarded by null checks, so later AddReference calls reuse them.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        fightPowerTipsMakeSureMgr = transform.Find("AnchorCenter/FightPowerTips").gameObject.GetComponent<FightPowerTipsMgr>();

        var anchorTopLeft = transform.Find("AnchorTopLeft").gameObject;
        _SetAnchorBase(anchorTopLeft, UIAnchor.Side.TopLeft);

        var anchorTopRight = transform.Find("AnchorTopRight").gameObject;
        _SetAnchorBase(anchorTopRight, UIAnchor.Side.TopRight);

        // The countdown label starts hidden; only the faction copy type shows it, through
        // MyOnEnableHandle.
        PrepareCDLb = anchorTopRight.transform.Find("PrepareCDLb").gameObject.GetComponent<UILabel>();
        PrepareCDLb.gameObject.SetActive(false);

        _backBtn = transform.Find("AnchorTopLeft/BackBtn").gameObject;
        _battleBtn = transform.Find("AnchorBottomRight/FightBtn").gameObject;
        _saveBtn = transform.Find("AnchorBottomRight/SaveBtn").gameObject;
        HeadPanel = transform.Find("AnchorBottom/HeadPanel").gameObject.GetComponent<UIScrollView>();
        rolePrefab = transform.Find("AnchorBottom/HeadPanel/RolePrefab").gameObject;
        Grid = HeadPanel.transform.Find("Grid").gameObject.GetComponent<UIGrid>();
        CellPrefab = transform.Find("AnchorCenter/CellPrefab").gameObject;
        CombatLabel = transform.Find("AnchorBottomRight/CombatContainer/CombatLabel").gameObject
            .GetComponent<UILabel>();
        TipLevelLabel = transform.Find("AnchorCenter/TipLevelLabel").GetComponent<UILabel>();

        // init receives _TabOnClick, so each tab click filters the head strip through
        // UpDateHeadView.
        if (tabContainer == null)
        {
            var tabContainerObj = transform.Find("AnchorBottomLeft/TabContainer").gameObject;
            tabContainer = tabContainerObj.AddComponent<UITabContainerComponent>();
            tabContainer.init(_TabOnClick);
        }

        LabJiangHoFangNotice = transform.Find("AnchorCenter/LabJiangHoFangNotice").gameObject.GetComponent<UILabel>();

        ServantAvatarPools = transform.Find("AnchorCenter/ServantAvatarPools").gameObject;

        if (InfoComponent == null)
        {
            var infomationWidgetObj = anchorTopObj.transform.Find("Container").gameObject;
            InfoComponent = infomationWidgetObj.AddComponent<UIFormationInfoComponent>();
            InfoComponent.init();
        }

        if (FormationShipWnd == null)
        {
            // The ship skill list is initialised before the ship window is created. The window's
            // formation type is set to Normal before Init is called.
            BattleShipSkillMgr.Instance.InitShipSkillList();
            var FormationShipWndObj = anchorTopRight.transform.Find("ShipSkillRoot").gameObject;
            FormationShipWnd = FormationShipWndObj.AddComponent<UIFormationShipWnd>();

            FormationShipWnd.battleFormationType = BattleFormationType.Normal;
            FormationShipWnd.Init(true);
        }

        // For the faction copy type, the prepare end time from the union copy window starts the
        // countdown. Every other type leaves the label hidden.
        var type = AllWndInstance.Instance.FormationWndInstance.formationType;
        if (type == FormationType.FORMATION_FACTION_COPY)
        {
            MyOnEnableHandle(AllWndInstance.Instance.UIUnionCopyWndInstance.GetTheSpacePrepareEndFightTime);
        }

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        // The fight button goes through the power check first, not straight to _GoToBattleOnClick.
        UIEventListener.Get(_battleBtn).onClick = FightPowerTipsForBattleBtnOnClick;
        UIEventListener.Get(_saveBtn).onClick = _SaveBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    /// <summary>
    /// Rebuilds the head strip from scratch. The cells from the last build are destroyed, then one
    /// cell is added per owned hero whose template exists in HeroStruct data; heroes without a
    /// template are skipped. In WUDAOHUI mode each cell also takes its HP state from the matching
    /// WudaoSelfHeroList entry. The grid is then sorted with SortHeadItem.
    /// </summary>
    private void initServantHeadView()
    {
        // 清除
        for (int i = 0; i < ServantHeadComponents.Count; i++)
        {
            var cell = ServantHeadComponents[i];
            // Cells are destroyed before the list is cleared. Clearing first would lose the
            // references and leave the old objects in the grid.
            NGUITools.Destroy(cell.gameObject);
        }
        ServantHeadComponents.Clear();

        foreach (var serInPlayer in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            var heroTemplate = ViSealedDB<HeroStruct>.GetData(serInPlayer.Property.TemplateID.Value);
            if (heroTemplate == null) continue;

            var root = NGUITools.AddChild(Grid.gameObject, rolePrefab);
            root.SetActive(true);
            // The object is named after the hero template id.
            root.name = heroTemplate.ID.ToString();


            var icon = root.GetComponent<UIFormationRoleCellComponent>();
            // The prefab may already carry the cell component, so the component is added only when
            // it is missing.
            if (icon == null)
            {
                icon = root.AddComponent<UIFormationRoleCellComponent>();
            }

            icon.initData(serInPlayer.Property, this);

            var FormationType = AllWndInstance.Instance.FormationWndInstance.formationType;
            if (FormationType == FormationType.FORMATION_WUDAOHUI)
            {
                icon.ShowWuDaoHuiHpStyle();
                // This is a linear search by template id; the first match wins. A hero with no
                // entry gets no dead flag or HP values from here. LeftHP 0 marks the hero dead and
                // grays it; any other value fills the HP bar.
                for (int i = 0; i < Player.LocalPlayer.Property.WudaoSelfHeroList.Count; i++)
                {
                    ReceiveDataWudaoHeroProperty data = Player.LocalPlayer.Property.WudaoSelfHeroList[i].Property;
                    if (data.HeroID == serInPlayer.Property.TemplateID)
                    {
                        if (data.LeftHP == 0)
                        {
                            icon.isDead = 1;
                            icon.DoHeadGrayHandle();
                        }
                        else
                        {
                            icon.isDead = 0;
                            var hpMax = BattlePropertyHelper.GetValue(PropertyIndex.HPMax, serInPlayer.Property.BattleProperty, serInPlayer.Property.BaseBattleProperty);
                            // HPMax is cast to int, which truncates any fraction. Example: LeftHP
                            // 300 with HPMax 1200.0 passes (300, 1200).
                            icon.HPComponentHandle(data.LeftHP.Value, (int)hpMax);
                        }
                        break;
                    }
                }
            }
            ServantHeadComponents.Add(icon);
        }

        // The custom sort is set before Reposition so the new cells are laid out in SortHeadItem
        // order.
        Grid.onCustomSort = SortHeadItem;
        Grid.repositionNow = true;
        Grid.Reposition();
    }

    /// <summary>
    /// Refreshes only the first cell with a matching template id. An id with no cell, such as 0
    /// from LeaveFormation on an empty slot, does nothing.
    /// </summary>
    private void updateServantHeadView(int servantTemplateId)
    {
        for (int i = 0; i < ServantHeadComponents.Count; i++)
        {
            var cell = ServantHeadComponents[i];
            if (cell.ServantInPlayerProperty.TemplateID.Value == servantTemplateId)
            {
                cell.updateView();
                break;
            }
        }
    }

    /// <summary>
    /// Comparer for the grid. Higher power sorts first, and a hero the servant window's guide wants
    /// on top gets 10,000,000 added so it beats any normal power. Example: a=5000 (guided) against
    /// b=8000 compares 10,005,000 with 8000, so the result is -1 and a comes first. When a is dead
    /// and b is alive the result is 3 whatever the powers, which places a after b. Only a's flag is
    /// tested against b's. SortIndexByGrid is written only in the branch where a has more power.
    /// </summary>
    public int SortHeadItem(Transform a, Transform b)
    {
        var _a = a.GetComponent<UIFormationRoleCellComponent>();
        var _b = b.GetComponent<UIFormationRoleCellComponent>();

        var p1 = _a.ServantInPlayerProperty;
        var p2 = _b.ServantInPlayerProperty;

        // 战力从高到低
        int z = p1.FightPower.Value;
        if (AllWndInstance.Instance.UIServantWndInstance.GuideNeedPopToTop((int)p1.TemplateID.Value))
        {
            // Overflow would need a power above 2,137,483,647.
            z += 10000000;
        }
        int j = p2.FightPower.Value;
        if (AllWndInstance.Instance.UIServantWndInstance.GuideNeedPopToTop((int)p2.TemplateID.Value))
        {
            j += 10000000;
        }

        if (z > j)
        {
            // isDead holds 0 or 1, so this condition means a is dead and b is alive.
            if (_a.isDead == 1 && _a.isDead > _b.isDead)
            {
                _a.SortIndexByGrid = 3;
                return 3;
            }
            _a.SortIndexByGrid = -1;
            return -1;
        }

        if (z < j)
        {
            if (_a.isDead == 1 && _a.isDead > _b.isDead)
            {
                return 3;
            }
            return 1;
        }

        if (_a.isDead == 1 && _a.isDead > _b.isDead)
        {
            return 3;
        }
        return 0;
    }

    /// <summary>
    /// Tab index 0 shows every cell. Tab n shows cells whose hero DefinitionType equals n-1; for
    /// example, tab 2 shows DefinitionType 1. After the toggling, the grid is laid out again and
    /// the scroll view reset to its start.
    /// </summary>
    public void UpDateHeadView(UITabContainerComponent.TabDataStruct tabData)
    {
        for (int i = 0; i < ServantHeadComponents.Count; i++)
        {
            var cell = ServantHeadComponents[i];

            var heroTemplate = ViSealedDB<HeroStruct>.Data(cell.ServantInPlayerProperty.TemplateID.Value);

            if (tabData.TabIndex == 0)
            {
                cell.gameObject.SetActive(true);
            }
            else
            {
                cell.gameObject.SetActive(heroTemplate.DefinitionType == tabData.TabIndex - 1);
            }
        }

        Grid.repositionNow = true;
        Grid.Reposition();

        HeadPanel.ResetPosition();
    }

    // 根据阵型位置初始化阵型圈 actionType,1：交换位置  2：进入阵型 
    private void initFormationView(int actionType = -1, int fromPos = -1, int toPos = -1)
    {
        // 释放拖拽组件自动生成的元素(AvatarObj)，防止缓存，导致层数出错
        FormationDragDropComponent[] dropComponents =
            this.transform.GetComponentsInChildren<FormationDragDropComponent>();
        // Every drag cell under this panel is removed before the slots are rebuilt, or the old
        // cells would stack with the new ones. Each avatar object is hidden and moved into
        // ServantAvatarPools before its cell is destroyed, so it is not destroyed along with its
        // parent.
        foreach (FormationDragDropComponent c in dropComponents)
        {
            if (c.avatarObj != null)
            {
                c.avatarObj.SetActive(false);
                c.avatarObj.transform.parent = ServantAvatarPools.transform;
            }
            c.RemoveEventListener();
            NGUITools.Destroy(c.gameObject);
        }

        ////////////  阵型
        for (int i = 0; i < 3; i++)
        {
            // Slots 0 to 2 map to nodes Cell_0 to Cell_2, and a missing node is skipped. A slot
            // with a positive id gets a fresh FormationCell whose drag component carries the id
            // and the slot index. An empty slot hides its effect container and title. actionType
            // chooses which titles flash: 2 flashes only toPos, 1 flashes both fromPos and toPos,
            // and the default -1 flashes none.
            var cellContainer = transform.Find("AnchorCenter/FormationContainer/Cell_" + i);
            if (cellContainer == null) continue;

            if (_formationDic.ContainsKey(i) && _formationDic[i] > 0)
            {
                var roleId = _formationDic[i];
                // 开始生成
                GameObject cell = NGUITools.AddChild(cellContainer.gameObject, CellPrefab);
                cell.SetActive(true);
                cell.transform.localScale = new Vector3(1, 1, 1);
                cell.transform.localPosition = new Vector3(0, 0, 0);
                cell.name = "FormationCell";

                FormationDragDropComponent formationDragDrop = cell.AddComponent<FormationDragDropComponent>();
                formationDragDrop.initData((uint)roleId, this, i);

                UIButtonScale buttonScale = cell.AddComponent<UIButtonScale>();
                // Hover and press scales of 1 mean the button adds no visible scaling.
                buttonScale.hover = new Vector3(1f, 1f, 1);
                buttonScale.pressed = new Vector3(1f, 1f, 1);

                FormationCellComponent formationCellComponent = cellContainer.GetComponent<FormationCellComponent>();

                bool isFlaus = false;
                if (actionType == 2 && toPos == i)
                {
                    isFlaus = true;
                }
                else if (actionType == 1)
                {
                    if (toPos == i || fromPos == i)
                    {
                        isFlaus = true;
                    }
                }

                formationCellComponent.SetTitleActive(true, isFlaus);
                formationCellComponent.SetData((uint)roleId);
            }
            else
            {
                var EffectContainer = cellContainer.Find("EffectContainer");
                EffectContainer.gameObject.SetActive(false);

                FormationCellComponent formationCellComponent = cellContainer.GetComponent<FormationCellComponent>();
                formationCellComponent.SetTitleActive(false, false);
            }
        }

        // 计算战力
        this.CombatLabel.text = CalculateBattleQueueTotalFight().ToString();

        int siteHeroId = 0;
        if (_formationDic.ContainsKey(0))
        {
            siteHeroId = _formationDic[0];
        }

        // The info panel gets the slot map again after every rebuild, so it follows each swap,
        // entry and removal.
        InfoComponent.SetData(_formationDic);
    }

    /// <summary>
    /// Adds up the FightPower of each hero in a non-empty slot, looked up by template id. An id the
    /// player does not own adds nothing. Example: slots {0:A(4000), 1:B(3500), 2:0} give 7500.
    /// </summary>
    private int CalculateBattleQueueTotalFight()
    {
        int totalFightPower = 0;

        foreach (var pair in _formationDic)
        {
            int index = pair.Key;
            int templateId = pair.Value;
            if (templateId > 0)
            {
                var sData = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(templateId);
                if (sData != null)
                    totalFightPower += sData.FightPower.Value;
            }
        }

        return totalFightPower;
    }

    /// <summary>
    /// Shows the save button for the two defend types and the fight button for all others. The tip
    /// label is then set from SpaceServantStruct for IBattleQueueID. Sex 1 or 2 picks a text, and a
    /// positive LimitLevel replaces it with the level text, so when both are set only the level
    /// message shows. The head strip and slots are rebuilt on every call, but the tabs only on the
    /// first.
    /// </summary>
    private void initView()
    {
        _saveBtn.SetActive(false);
        _battleBtn.SetActive(false);

        var FormationType = AllWndInstance.Instance.FormationWndInstance.formationType;

        if (FormationType == FormationType.FORMATION_ARENA_DEFFEND || FormationType == FormationType.FORMATION_GRAB_DEFFEND)
        {
            _saveBtn.SetActive(true);
        }
        else
        {
            _battleBtn.SetActive(true);

            CheckBattleBtnLabel();
        }

        TipLevelLabel.gameObject.SetActive(false);
        int id = AllWndInstance.Instance.FormationWndInstance.IBattleQueueID;
        SpaceServantStruct serv = ViSealedDB<SpaceServantStruct>.Data(id);

        if (serv.ServantSex == 1)
        {
            TipLevelLabel.text = _GetTextName(1453);
            TipLevelLabel.gameObject.SetActive(true);
        }
        else if (serv.ServantSex == 2)
        {
            TipLevelLabel.text = _GetTextName(1454);
            TipLevelLabel.gameObject.SetActive(true);
        }

        if (serv.LimitLevel > 0)
        {
            // This overwrites any sex text set just above.
            TipLevelLabel.text = string.Format(_GetTextName(1455), serv.LimitLevel);
            TipLevelLabel.gameObject.SetActive(true);
        }

        initServantHeadView();

        // isInit keeps initTabContainer from running on later calls.
        if (!isInit)
        {
            initTabContainer();
            isInit = true;
        }
        initFormationView();
    }

    // 是否初始化
    private bool isInit;

    #region 结束战斗倒计时

    /// <summary>
    /// Starts the countdown only while the panel is active in the hierarchy, because Unity cannot
    /// start a coroutine on an inactive object.
    /// </summary>
    private void MyOnEnableHandle(long theEndFightTime)
    {
        if (this.gameObject.activeInHierarchy && this.PrepareCDLb != null)
        {
            this.PrepareCDLb.gameObject.SetActive(true);
            StartCoroutine(CdCoroutine(theEndFightTime));
        }
        else
        {
            StopCoroutine(CdCoroutine(0));
        }
    }

    /// <summary>
    /// The end time and ViTimerInstance.ServerTime are each divided by 100, with truncation, before
    /// subtracting. The difference is shown in text 51527. Example: end 500000 and server 470000
    /// give 5000 - 4700 = 300. When the value is no longer positive, the panel closes through
    /// _BackBtnOnClick and the label hides. The loop has no exit of its own and waits one second
    /// per pass.
    /// </summary>
    private IEnumerator CdCoroutine(long TheSpacePrepareEndFightTime)
    {
        while (true)
        {
            long theEndFightTime = TheSpacePrepareEndFightTime / 100;
            long currentTime = (long) (ViTimerInstance.ServerTime / 100);
            long tsCDTimeSecondes = theEndFightTime - currentTime;

            if (tsCDTimeSecondes > 0)
            {
                this.PrepareCDLb.text = string.Format(this._GetTextName(51527), tsCDTimeSecondes);
            }
            else
            {
                _BackBtnOnClick(null);
                this.PrepareCDLb.gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(1);
        }
    }

    private void OnDisable()
    {
        StopCoroutine(CdCoroutine(0));
    }

    #endregion

    /// <summary>
    /// 设置出战按钮上的文字
    /// </summary>
    public void CheckBattleBtnLabel()
    {
        // In the JUDIAN_CHANGETEAM type, an empty formation sets the button to text 102310 and the
        // notice to UITextStruct 20065. Any hero in a slot switches the button to 102320 and
        // clears the notice. Every other type uses 102330 with an empty notice.
        UILabel battleBtnLabel = _battleBtn.transform.Find("Label").gameObject.GetComponent<UILabel>();
        var FormationType = AllWndInstance.Instance.FormationWndInstance.formationType;
        if(FormationType == FormationType.FORMATION_JUDIAN_CHANGETEAM)
        {
            if (IsHasSetHero() == false)
            {
                battleBtnLabel.text = _GetTextName(102310); // 撤退
                LabJiangHoFangNotice.text = ViSealedDB<UITextStruct>.GetData(20065).Name;
            }
            else
            {
                battleBtnLabel.text = _GetTextName(102320); // 出战
                LabJiangHoFangNotice.text = string.Empty;
            }
        }
        else
        {
            LabJiangHoFangNotice.text = string.Empty;
            battleBtnLabel.text = _GetTextName(102330);
        }
    }

    // 阵容选项卡的名字
    public void initTabContainer()
    {
        // Builds five tabs in a fixed order: All, then SpecialType1 to SpecialType4. SortIndex is
        // the list position and TabIndex is the enum's int value. UpDateHeadView treats TabIndex 0
        // as all and otherwise shows heroes whose DefinitionType equals TabIndex - 1.
        var types = new List<UIFormationWnd.HeroSpecialType>();

        types.Add(UIFormationWnd.HeroSpecialType.All);
        types.Add(UIFormationWnd.HeroSpecialType.SpecialType1);
        types.Add(UIFormationWnd.HeroSpecialType.SpecialType2);
        types.Add(UIFormationWnd.HeroSpecialType.SpecialType3);
        types.Add(UIFormationWnd.HeroSpecialType.SpecialType4);

        var tabDatas = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < types.Count; i++)
        {
            var tempData = new UITabContainerComponent.TabDataStruct();
            tempData.SortIndex = i;
            tempData.TabIndex = (int)types[i];
            tempData.TabName = TabName(types[i]);

            tabDatas.Add(tempData);
        }

        tabContainer.SetData(tabDatas, 0, true);
    }

    /// <summary>
    /// Maps each tab type to its UI text; any other value gives an empty string.
    /// </summary>
    private string TabName(UIFormationWnd.HeroSpecialType tab)
    {
        if (tab == UIFormationWnd.HeroSpecialType.All)
        {
            return _GetTextName(3080);
        }

        if (tab == UIFormationWnd.HeroSpecialType.SpecialType1)
        {
            return _GetTextName(3081);
        }

        if (tab == UIFormationWnd.HeroSpecialType.SpecialType2)
        {
            return _GetTextName(3082);
        }

        if (tab == UIFormationWnd.HeroSpecialType.SpecialType3)
        {
            return _GetTextName(3083);
        }

        if (tab == UIFormationWnd.HeroSpecialType.SpecialType4)
        {
            return _GetTextName(3084);
        }

        return string.Empty;
    }

    private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        // Filters the strip first, then updates the selected look of the tab.
        UpDateHeadView(data);
        Component.UpdateTabSelectView(data);
    }

    public bool IsInBattle(uint id)
    {
        // An id of 0 matches any slot that was emptied to 0.
        return _formationDic.ContainsValue((int)id);
    }

    // 获取英雄所在的阵位
    public int GetFormationPos(uint id)
    {
        // Returns the first slot key holding the id, or -1 when no slot holds it.
        foreach (var pair in _formationDic)
        {
            int value = pair.Value;
            if (value == (int)id)
            {
                return pair.Key;
            }
        }

        return -1;
    }

    /// <summary>
    /// Also called with null by the countdown and by a successful save. It reverses the
    /// ActiveTweens and waits for the longest reverse time before _Close. Ship skill data is synced
    /// and passed to PlayerCellInvoker.ModSpaceFriendSkillList before the ship window closes. A
    /// waiting response window opens for 0.2 s plus the tween time. RecommondPower is reset to 0,
    /// and the formation window's back delegate runs last.
    /// </summary>
    private void _BackBtnOnClick(GameObject go = null)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);

        var listViewController = new List<ViewController>();
        listViewController = cWndManager.GetAllWndModule();

        // 逻辑层视区退出阵型动画
        float endTime = 0.0f;

        ActiveTweens com = transform.GetComponent<ActiveTweens>();

        if (com != null)
        {
            com.PlayTween(false);
            if (com.reverseTime > endTime)
                endTime = com.reverseTime;
        }

        FormationShipWnd.SynChronousData();
        PlayerCellInvoker.ModSpaceFriendSkillList(Player.LocalPlayer, BattleShipSkillMgr.Instance.SkillList);
        FormationShipWnd.Close();

        // Invoke finds the method by its name string, so renaming _Close breaks this without a
        // compile error.
        Invoke("_Close", endTime);

        UIWaitingResponseWnd.OpenResponseWnd(0.2f + endTime, false, string.Empty); // 其他刷新编队按钮不显示等待图标->0.3f

        AllWndInstance.Instance.FormationWndInstance.RecommondPower = 0;
        StopCoroutine(CdCoroutine(0));

        AllWndInstance.Instance.FormationWndInstance.DoFormationBackDelegate();
    }

    private void _Close()
    {
        // The client side closes first, then the parent controller goes back.
        _ClientClose();
        _GetController().GetParent().Back();
    }

    private void _SaveBtnOnClick(GameObject go)
    {
        int fightId = AllWndInstance.Instance.FormationWndInstance.IBattleQueueID;
        // The panel leaves only after a successful save. A failed save keeps it open with the
        // edits in place.
        bool saveResult = BattleFormationManager.Instance.SaveBattleFormation(fightId, _formationDic, true);
        if (saveResult == false)
        {
            return;
        }

        _BackBtnOnClick(null);
    }

    // 改变位置
    public bool ChangeFormationPos(FormationDragDropComponent cell, int pos)
    {
        // Moves the dragged hero from its own slot to pos. An empty target (missing or 0) receives
        // the hero and the source becomes 0; an occupied target swaps the two. Example: {0:11,
        // 1:22}, dragging slot 0 onto slot 1, gives {0:22, 1:11}. Dropping onto the same slot
        // writes the same id twice and changes nothing. No entry check runs, and the method always
        // returns true.
        uint roleId = cell.roleId;
        int fromPos = cell._pos;
        int toPos = pos;

        uint toRoleId = 0;
        if (_formationDic.ContainsKey(toPos))
        {
            toRoleId = (uint)_formationDic[toPos];
        }

        if (toRoleId == 0)
        {
            // 之前那个为空
            _formationDic[toPos] = (int)roleId;
            _formationDic[fromPos] = 0;
        }
        else
        {
            _formationDic[toPos] = (int)roleId;
            _formationDic[fromPos] = (int)toRoleId;
        }

        // 刷新
        initFormationView(1, fromPos, toPos);

        return true;
    }

    // 离开阵型,
    public bool LeaveFormation(int fromPos)
    {
        // Reads the id in fromPos, or 0 when the slot is empty. In the FRIEND_STRORE type, the
        // heroes in FriendHeroNodeList[0] and [1] cannot leave: a notice names the hero and false
        // is returned with nothing changed. That list needs at least two entries. Otherwise the
        // slot becomes 0, the slots are redrawn and that hero's head cell is refreshed.
        int toServantId = 0;
        if (_formationDic.ContainsKey(fromPos) && _formationDic[fromPos] > 0)
        {
            toServantId = _formationDic[fromPos];
        }

        if (AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_FRIEND_STRORE)
        {
            if (toServantId == AllWndInstance.Instance.FormationWndInstance.friendStruct.FriendHeroNodeList[0].FriendHero.Data.ID ||
                toServantId == AllWndInstance.Instance.FormationWndInstance.friendStruct.FriendHeroNodeList[1].FriendHero.Data.ID)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(1112), ViSealedDB<HeroStruct>.Data(toServantId).Name));
                return false;
            }
        }

        if (_formationDic.ContainsKey(fromPos) && _formationDic[fromPos] > 0)
        {
            _formationDic[fromPos] = 0;
        }

        initFormationView();
        updateServantHeadView(toServantId);

        return true;
    }

    // 进入阵型
    public bool EnterFormation(UIFormationRoleCellComponent fromCell)
    {
        // A non-positive template id is rejected with a notice.
        // BattleFormationManager.CheckEnterFormation can also refuse the hero. The hero then takes
        // the first empty slot in the order 0, 1, 2. Example: {0:11, 1:0, 2:33} places it in slot
        // 1. When all three slots are full, a notice shows and false is returned.
        int servantTemplateId = (int)fromCell.ServantInPlayerProperty.TemplateID.Value;
        if (servantTemplateId <= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string info = _GetTextName(102340);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, info); // 该英雄不存在
            return false;
        }

        int fightId = AllWndInstance.Instance.FormationWndInstance.IBattleQueueID;

        ReceiveDataServantInPlayerProperty _p = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantTemplateId);
        if (BattleFormationManager.Instance.CheckEnterFormation(_p, fightId, _formationDic, -1, true) == false)
            return false;

        // 一个空的阵位
        int pos = -1;
        for (int i = 0; i < 3; i++)
        {
            if (!_formationDic.ContainsKey(i) || _formationDic[i] == 0)
            {
                pos = i;
                break;
            }
        }

        if (pos == -1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string info = _GetTextName(102350);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, info); // 阵位已满
            return false;
        }

        // The slot is written before the redraw so slot pos flashes (actionType 2) and the hero's
        // head cell refreshes.
        _formationDic[pos] = (int)fromCell.ServantInPlayerProperty.TemplateID.Value;

        // 刷新
        initFormationView(2, -1, pos);
        updateServantHeadView(servantTemplateId);

        return true;
    }

    // 判断是否设置了出战英雄
    private bool IsHasSetHero()
    {
        // True when any slot value is nonzero; an empty dictionary gives false.
        bool isHasSet = false;

        foreach (var value in _formationDic.Values)
        {
            if (value != 0)
            {
                isHasSet = true;
            }
        }

        return isHasSet;
    }
    #region 判断英雄战力小于临界提示
    /// <summary>
    /// 战力提示按钮响应
    /// </summary>
    private void FightPowerTipsForBattleBtnOnClick(GameObject go)
    {
        // Only for the LEVEL and LEVEL_ACTIVITY types with all three slots filled is total power
        // compared with RecommondPower. When the shortfall ratio reaches
        // ConstValue.FightPowerTipsTheRatio and the tips manager exists, the dialog gets
        // _GoToBattleOnClick as its callback and the fight waits for it. Every other path calls
        // _GoToBattleOnClick at once. Example: recommended 10000 and team 7000 give a ratio of
        // 0.3, which asks first if the threshold were 0.2.
        var formationType = AllWndInstance.Instance.FormationWndInstance.formationType;
        if (FormationType.FORMATION_LEVEL == formationType ||
            FormationType.FORMATION_LEVEL_ACTIVITY == formationType)
        {
            int servantCount = 0;
            foreach (var pair in _formationDic)
            {
                if (pair.Value > 0)
                {
                    servantCount += 1;
                }
            }

            if (servantCount == 3)
            {
                int totalPower = CalculateBattleQueueTotalFight();
                int formationRecommendPower = AllWndInstance.Instance.FormationWndInstance.RecommondPower;
                if (totalPower < formationRecommendPower)
                {
                    // The float operand keeps the ratio from using integer division.
                    float powerDifference = formationRecommendPower - (float) totalPower; // 战力差
                    float powerDifferenceRatio = powerDifference / formationRecommendPower;

                    if (powerDifferenceRatio >= ConstValue.FightPowerTipsTheRatio)
                    {
                        if (fightPowerTipsMakeSureMgr != null)
                        {
                            fightPowerTipsMakeSureMgr.SetCallBack(_GoToBattleOnClick);
                            return;
                        }
                    }
                }
                _GoToBattleOnClick();
                return;
            }
            _GoToBattleOnClick();
            return;
        }
        _GoToBattleOnClick();
        return;
    }
    #endregion
    // GO
    private void _GoToBattleOnClick()
    {
        // For Judian types, CheckJudianFormationError returns true on an invalid team, which stops
        // here. On a valid team it has already sent its own request and returns false, so the save
        // and the steps after the switch still run.
        SoundManager.Instance.PlayButtonClickSound();
        if (CheckJudianFormationError())
            return;

        int fightId = AllWndInstance.Instance.FormationWndInstance.IBattleQueueID;
        // A failed save ends the click with no request sent.
        bool saveResult = BattleFormationManager.Instance.SaveBattleFormation(fightId, _formationDic, true);
        if (saveResult == false)
        {
            return;
        }

        // activitySpace is set before the switch because the LEVEL_ACTIVITY case reads it.
        if(AllWndInstance.Instance.FormationWndInstance.space != null)
        {
            GameWorld.Instance.activitySpace = AllWndInstance.Instance.FormationWndInstance.space;
        }
        else
        {
            GameWorld.Instance.activitySpace = null;
        }
		UIWaitingResponseWnd.OpenResponseWnd(0.5f, false, string.Empty);
		// Types with no case here send nothing from the switch but still reach the skill sync
		// below.
		switch (AllWndInstance.Instance.FormationWndInstance.formationType)
		{
		case FormationType.FORMATION_LEVEL:
            // With RalationTypeEnter set, the level needs both friend heroes from the
            // FriendshipStruct chosen by UIRalationComponent.id. Missing either one shows text
            // 1100 and returns before the sync at the end. Otherwise the store space request is
            // sent and TalkingData logs event 1004.
            if (!UIRalationComponent.RalationTypeEnter)
            {
                PlayerCellInvoker.GotoSpace(Player.LocalPlayer, AllWndInstance.Instance.FormationWndInstance.levelId);
            }
            else
            {

                AllWndInstance.Instance.FormationWndInstance.friendStruct = ViSealedDB<FriendshipStruct>.Data(UIRalationComponent.id);
                if (_formationDic.ContainsValue(AllWndInstance.Instance.FormationWndInstance.friendStruct.FriendHeroNodeList[0].FriendHero.Data.ID) &&
                    _formationDic.ContainsValue(AllWndInstance.Instance.FormationWndInstance.friendStruct.FriendHeroNodeList[1].FriendHero.Data.ID))
                {
                    PlayerCellInvoker.PlayerRequestEnterStoreSpace(Player.LocalPlayer, (uint)AllWndInstance.Instance.FormationWndInstance.friendStruct.ID, (byte)UIRalationComponent.SpaceId);
                    TalkingDataGA.OnEvent("1004");
                }
                else
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(1100));
                    return;
                }
            }
			break;
		case FormationType.FORMATION_ARENA:
			if (AllWndInstance.Instance.PvpWndInstance.battleSelf)
			{
				// With battleSelf set, the opponent list is built locally and arena space 10001 is
				// entered on the client. Otherwise the server is asked for an arena battle with
				// the target id and rank.
				var otherList = AllWndInstance.Instance.PvpWndInstance.CreateArenaBattleList (999999);
				Player.LocalPlayer.OnEnterArenaSpace (10001u, otherList, new FriendSkillList());
			}
			else
			{
				PlayerCellInvoker.ReqArenaBattle (Player.LocalPlayer, AllWndInstance.Instance.FormationWndInstance.arenaPlayId, AllWndInstance.Instance.FormationWndInstance.arenaRank);
			}
			break;
		case FormationType.FORMATION_DUAL:
			var heroIdList = new List<uint> ();
			PlayerCellInvoker.PlayerRequestTargetPlayerDetailData (Player.LocalPlayer, AllWndInstance.Instance.FormationWndInstance.arenaPlayId, heroIdList);
			break;
		case FormationType.FORMATION_LEVEL_ACTIVITY:
            // Opens the invite aid window. For CHAPTER activities it passes the hero id from the
            // activity window plus 100000; for other activities it passes 0. activitySpace has to
            // be non-null here.
            _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_InviteAIDWND);
            if(GameWorld.Instance.activitySpace.ActivityType.Value == (byte)CopyActivityType.CHAPTER)
            {
                AllWndInstance.Instance.InviteAidWndInstance.SetData((uint)AllWndInstance.Instance.FormationWndInstance.space.ID,
                    (uint)(AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().ID + 100000));
            }else
            {
                AllWndInstance.Instance.InviteAidWndInstance.SetData((uint)AllWndInstance.Instance.FormationWndInstance.space.ID, 0);
            }
            fightPowerTipsMakeSureMgr.Hide();
			break;
        case FormationType.FORMATION_LEVEL_GUAJI:
            PlayerCellInvoker.PlayerRequestEnterHangSpace(Player.LocalPlayer);
            break;
        case FormationType.FORMATION_FRIEND_STRORE:
            // This type sends no request of its own. It only stops the fight with text 1100 unless
            // both friend heroes are in the team.
            if (_formationDic.ContainsValue(AllWndInstance.Instance.FormationWndInstance.friendStruct.FriendHeroNodeList[0].FriendHero.Data.ID) &&
                _formationDic.ContainsValue(AllWndInstance.Instance.FormationWndInstance.friendStruct.FriendHeroNodeList[1].FriendHero.Data.ID))
            {

            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(1100));
                return;
            }
            break;
        case FormationType.FORMATION_WUDAOHUI:
            PlayerCellInvoker.OnRequestWuDaoSiteChallenge(Player.LocalPlayer, (uint)AllWndInstance.Instance.FormationWndInstance.arenaPlayId);
            break;
        case FormationType.FORMATION_QUYU_CHALLENGENPC:
            PlayerQiYuFightNpc();
            break;
        case FormationType.FORMATION_WORLD_BOSS:
            PlayerCellInvoker.ReqPkWorldBoss(Player.LocalPlayer, AllWndInstance.Instance.WorldBossWnd.mWBossConfID);
            break;
		case FormationType.FORMATION_JIANGHU_CHALLENGEXIAKE:
			PlayerCellInvoker.PlayerRequestEnterSwordFightHero(Player.LocalPlayer);
			break;
                        case FormationType.FORMATION_FACTION_COPY:
                            AllWndInstance.Instance.UIUnionCopyWndInstance.RequestEnterFactionSpace();
                            break;
		}

        // Runs for every type that did not return early, after the type's request.
        FormationShipWnd.SynChronousData();
        PlayerCellInvoker.ModSpaceFriendSkillList(Player.LocalPlayer, BattleShipSkillMgr.Instance.SkillList);
        BattleFormationManager.Instance.SetBattleFormationRoleList(_formationDic);
        AllWndInstance.Instance.FormationWndInstance.setBattleFormationRoleList(_formationDic);
    }

    /// <summary>
    /// 占领提示取消回调
    /// </summary>
    /// <param name="action"></param>
    /// <param name="callbackData"></param>
    private void OnAttackConfirmCallBack(int action, ArrayList callbackData)
    {
        // Alert result 1 requests a stronghold fight with rob type 1 against the occupant of the
        // fighting Judian. -1 and all other values do nothing.
        switch (action)
        {
            //占领
            case -1:
                {
                    break;
                }
            //掠夺
            case 1:
                {
                    ReqEnterStrongholdFight(JudianProperty.ID, JudianProperty.OccupyPlayerID, 1);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }


    /// <summary>
    /// 请求进入巨鼎战斗
    /// </summary>
    /// <param name="judianID">巨鼎ID</param>
    /// <param name="robType">战斗类型:0(抢夺)/1(夺旗)</param>
    private void ReqEnterStrongholdFight(uint judianID, ulong occupyPlayerID, byte robType)
    {
        // A robot occupant is sent as 0 in place of its id.
        if (LocalPlayerControler.IsRobot(occupyPlayerID))
            occupyPlayerID = 0;
        PlayerCellInvoker.PlayerReqEnterStrongholdFight(Player.LocalPlayer, judianID, occupyPlayerID, robType);
    }


    /// <summary>
    /// 撤军确定取消回调
    /// </summary>
    /// <param name="action"></param>
    /// <param name="callbackData"></param>
    private void OnRetreatConfirmCallBack(int action, ArrayList callbackData)
    {
        // Only action 1 marks the Judian window to close the formation and asks to abandon the
        // fighting stronghold.
        if (1 == action)
        {
            AllWndInstance.Instance.JudianMainWnd.ShouldCloseFormation = true;
            PlayerCellInvoker.PlayerRequestAbandonStronghold(Player.LocalPlayer,
                AllWndInstance.Instance.JudianMainWnd.FightingJudian.ID);
        }
    }

    /// <summary>
    /// 检查巨鼎夺旗的阵型数据
    /// </summary>
    private bool CheckJudianFormationError()
    {
        // Returns false at once for types other than the three Judian types. With no hero set,
        // CHANGETEAM opens a retreat confirmation and the other types show text 1456. With slot 0
        // empty, text 1457 shows. Both cases return true to stop the fight. Otherwise the map goes
        // to JudianMainWnd and the type's action runs. CHANGETEAM uploads the map. ATTACK asks for
        // confirmation when MyJudianProperty is set and otherwise fights with rob type 1. ROB
        // fights with rob type 0. The method then returns false.
        var formationType = AllWndInstance.Instance.FormationWndInstance.formationType;
        if (FormationType.FORMATION_JUDIAN_CHANGETEAM != formationType &&
            FormationType.FORMATION_JUDIAN_ATTACK != formationType &&
            FormationType.FORMATION_JUDIAN_ROB != formationType)
            return false;

        if (!IsHasSetHero())
        {
            if (AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_JUDIAN_CHANGETEAM)
            {
                _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
                AllWndInstance.Instance.AlertWndInstance.SetData(this._GetTextName(503), ViSealedDB<UITextStruct>.GetData(20057).Name, 3, OnRetreatConfirmCallBack,
                    null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1456).Name);
            }
            return true;
        }

        // 是否配置大将
        if (!_formationDic.ContainsKey(0) || _formationDic[0] <= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1457).Name);
            return true;
        }

        AllWndInstance.Instance.JudianMainWnd.SetFormationDict(FormationDic);

        switch (AllWndInstance.Instance.FormationWndInstance.formationType)
        {
            case FormationType.FORMATION_JUDIAN_CHANGETEAM:
                AllWndInstance.Instance.JudianMainWnd.UpdateFormationDictToServer();
                break;
            case FormationType.FORMATION_JUDIAN_ATTACK:
                if (AllWndInstance.Instance.JudianMainWnd.MyJudianProperty != null)
                {
                    _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
                    AllWndInstance.Instance.AlertWndInstance.SetData(this._GetTextName(503), ViSealedDB<UITextStruct>.GetData(20095).Name,
                        3, OnAttackConfirmCallBack, null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
                }
                else
                {
                    ReqEnterStrongholdFight(JudianProperty.ID, JudianProperty.OccupyPlayerID, 1);
                }
                break;
            case FormationType.FORMATION_JUDIAN_ROB:
                ReqEnterStrongholdFight(JudianProperty.ID, JudianProperty.OccupyPlayerID, 0);
                break;
        }

        return false;
    }

    private StrongholdProperty JudianProperty
    {
        // Reads JudianMainWnd.FightingJudian again on each access, not a cached value.
        get { return AllWndInstance.Instance.JudianMainWnd.FightingJudian; }
    }
    #region 帮助按钮控制
    public void ShowBattleBtn(bool value)
    {
        // Lets other windows hide or show the fight button after initView has set it.
        _battleBtn.SetActive(value);
    }
    #endregion

    /// <summary>
    /// Builds a client-side NPC fight. spaceId starts at 99998 and becomes the NPC's NpcSpaceID
    /// when CurrentChallengeNPCId is nonzero. The map then loads in the NOTREADY state. The
    /// matching AdvantureFightNpcStruct supplies monster ids, and trigger objects in that space
    /// supply ids and positions, paired in table order. Each NPC is added to the scene and
    /// mTotalEnemyCount is set to the count. With npcId 0, no monsters are listed and the count is
    /// 0.
    /// </summary>
    private void PlayerQiYuFightNpc()
    {
        uint spaceId = 99998u;

        int npcId = (int) Player.LocalPlayer.CurrentChallengeNPCId;
        if (npcId != 0)
        {
            spaceId = (uint) ViSealedDB<AdvantureFightNpcStruct>.GetData(npcId).NpcSpaceID;
        }

        GameWorld.Instance.LoadMap(spaceId, cGameChiefDispatcher.MainState.NOTREADY);
        List<SpaceNPCProperty> enterCombatList = new List<SpaceNPCProperty>();
        List<int> npcIdList = new List<int>();
        npcIdList.Clear();
        enterCombatList.Clear();
        foreach (var data in ViSealedDB<AdvantureFightNpcStruct>.Datas)
        {
            if (data != null)
            {
                if (npcId > 0)
                {
                    if (data.ID == npcId)
                    {
                        for (int k = 0; k < 4; ++k)
                        {
                            // Reads nodes 0 to 3, so FightNpcNodeList needs at least four entries.
                            npcIdList.Add(data.FightNpcNodeList[k].MonsterID);
                        }
                        break;
                    }
                }
            }
        }

        int times = 0;
        for (int i = 0; i < ViSealedDB<TriggerObjectStruct>.Datas.Count; ++i)
        {
            // A trigger belongs to the space when its ID divided by 10000 equals spaceId; for
            // example, 999980003 / 10000 = 99998. Matching stops once every monster id has a
            // position.
            if (times < npcIdList.Count && ViSealedDB<TriggerObjectStruct>.Datas[i].ID / 10000 == spaceId)
            {
                SpaceNPCProperty enemyNpc;
                enemyNpc = new SpaceNPCProperty();
                enemyNpc.ID = (ulong)ViSealedDB<TriggerObjectStruct>.Datas[i].ID;
                enemyNpc.TemplateID = (uint)npcIdList[times];
                enemyNpc.Pos = (ViVector3)ViSealedDB<TriggerObjectStruct>.Datas[i].Pos;
                enterCombatList.Add(enemyNpc);

                times += 1;

                if (times == npcIdList.Count)
                    break;
            }
        }

        for (int i = 0; i < enterCombatList.Count; ++i)
        {
            SpaceNPCProperty enemyNpc = enterCombatList[i];
            GameWorld.Instance.Scene.AddNpc(enemyNpc);
        }
        LevelConditionManager.mTotalEnemyCount = (uint)enterCombatList.Count;
    }
}
