/*
 * Drives the tower entrance screen: a scrolling floor list, a formation container with ship
 * skills, and buttons for rules, ranking, store, sweep and back. AddReference finds or adds the
 * child components once. Each Show adjusts the layout for the screen resolution and calls SetData,
 * which caches the battle property and floor count, builds the floor list and attaches the
 * purchase-count listener. A coroutine builds the floor list over several frames: it fills the
 * panel, scrolls toward the current floor and nudges the grid. Back reverses every window's tweens
 * and closes after the longest one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITowerEntranceWndComponent : BaseWinPanel
{
 
    GameObject BackBtn;
    UIDragPanelOptimise dragPanel;
    GameObject Grid;
    GameObject RuleBtn;
    GameObject RankingBtn;
    GameObject StoreBtn;
    ReceiveDataCraftBattleProperty receiveDataCraftBattleProperty;
    UITowerFormationContainerComponent formationContainerComponent;
    /// <summary>
    /// Floor count cached by SetData; InitDragPanel and _OnRefreshItemCallback both read it, so
    /// SetData must run before the list is built.
    /// </summary>
    int maxFloor;

    GameObject SweepBtn; 
    UITowerSweepAlertComponent towerSweepAlertComponent;
    UIFormationShipWnd _formationShipWnd;
	ResolutionEnmu ScreenResolution;

    ViAsynCallback<ViReceiveDataNode, object> _craftBuyCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	#region Script
    public override void Show()
    {
        base.Show();
		ScreenResolution = AllWndInstance.Instance.MainWndInstance.ScreenResolution();
		
		TweenPosition tween = this.formationContainerComponent.transform.GetComponent<TweenPosition>();
		// Only the 960x640 and 1024x768 layouts are adjusted; other resolutions keep the prefab's
		// positions. The tween target and panel position are set before SetData builds the list.
		if(ScreenResolution == ResolutionEnmu.Resolution_960_640)
		{
			tween.to = new Vector3(38,0,0);
			this.dragPanel.transform.localPosition = new Vector3(344,312,0);
		}
		else if(ScreenResolution == ResolutionEnmu.Resolution_1024_768)
		{
			tween.to = new Vector3(38,28,0);
			this.dragPanel.transform.localPosition = new Vector3(344,360,0);
			this.dragPanel.GetComponent<UIPanel>().clipRange = new Vector4(0,0,1000,768);
		}
		else
		{
			
		}

        SetData();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {

        // Same one-time guard as the buff window: once the controller is initialized, the lookups
        // and component creation are skipped.
        if (_GetController() != null && _GetController().IsInit)
        {
            return;
        }

        base.AddReference();

		BackBtn = anchorTopLeftObj.transform.Find("BackBtn").gameObject;
        dragPanel = transform.Find("AnchorBottomLeft/ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("AnchorBottomLeft/ScrollView/Grid").gameObject;
        formationContainerComponent = transform.Find("AnchorBottomRight/FormationContainer").GetComponent<UITowerFormationContainerComponent>();
        formationContainerComponent.init();

        RuleBtn = transform.Find("AnchorTopLeft/RuleBtn").gameObject;
        RankingBtn = transform.Find("AnchorBottomLeft/RankingBtn").gameObject;
        StoreBtn = transform.Find("AnchorBottomLeft/StoreBtn").gameObject;
        StoreBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(353).Name;

        towerSweepAlertComponent = transform.Find("AnchorCenter/SweepAlertPanel").GetComponent<UITowerSweepAlertComponent>();
        // The sweep alert panel gets its component and init only when the prefab lacks one.
        if (towerSweepAlertComponent == null)
        {
            towerSweepAlertComponent = transform.Find("AnchorCenter/SweepAlertPanel").gameObject.AddComponent<UITowerSweepAlertComponent>();
            towerSweepAlertComponent.init();
        }
        
        SweepBtn = transform.Find("AnchorBottomRight/FormationContainer/SweepBtn").gameObject;

        _formationShipWnd = transform.Find("AnchorBottomRight/FormationContainer/ShipSkillRoot").GetComponent<UIFormationShipWnd>();

        // When the ship skill window has to be added, the skill list is initialized first and the
        // formation container is linked to the new window; if the prefab already carries the
        // component, no link is set here.
        if (_formationShipWnd == null)
        {
            BattleShipSkillMgr.Instance.InitShipSkillList();
            _formationShipWnd = transform.Find("AnchorBottomRight/FormationContainer/ShipSkillRoot").gameObject.AddComponent<UIFormationShipWnd>();
            _formationShipWnd.battleFormationType = BattleFormationType.Tower;
            _formationShipWnd.Init(true);
            formationContainerComponent._ParentFormationShipWnd = _formationShipWnd;
        }
    }
    #endregion

    #region Script
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(BackBtn).onClick = this._BackBtnOnClick;
        UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;
        UIEventListener.Get(RankingBtn).onClick = OnRankingBtnOnClick;
        UIEventListener.Get(StoreBtn).onClick = OnStoreBtnOnClick;

        UIEventListener.Get(SweepBtn).onClick = OnSweepBtnClick;
    }

    public override void RemoveEventListener()
    {        
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {        
        base.DeleteEventListener();

        // The purchase-count listener is ended here, not in RemoveEventListener.
        removePropertyListener();
        formationContainerComponent.RemoveEventListener();
    }

    void addPropertyListener()
    {
        // Ends the held callback before attaching it, since SetData calls this on every Show.
        removePropertyListener();

        Player.LocalPlayer.Property.CraftBuyCount.CallbackList.Attach(_craftBuyCountUpdateCallBack, _OnCraftBuyCountUpdateCallBack);
    }

    void removePropertyListener()
    {        
        _craftBuyCountUpdateCallBack.End();
    }

    private void _OnCraftBuyCountUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {        
        // A change in the purchase count rebuilds the floor list and refreshes the formation
        // container's reset view.
        initFloorView();
        formationContainerComponent.UpdateResetView();
    }
    #endregion

    #region Src
 
    void SetData()
    {
        receiveDataCraftBattleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
        maxFloor = AllWndInstance.Instance.TowerEntranceWndInstance.TowerTotalFloor();

        initFloorView();
        formationContainerComponent.SetData(ConstValue.TowerSpaceId.Value);

        addPropertyListener();
    }

    public void initFloorView()
    {
        // Runs as a coroutine because the rebuild's steps are spread over successive frames.
        StartCoroutine(InitDragPanel());
    }

    IEnumerator InitDragPanel()
    {
        List<ReceiveDataCraftSpaceProperty> craftSpaceProperties = new List<ReceiveDataCraftSpaceProperty>();      

        int idx = 0;
		// Adds one entry per floor in ascending order whether or not the lookup found a property,
		// so list position i stands for floor i+1.
		while (idx < maxFloor)
		{
			ReceiveDataCraftSpaceProperty craftSpaceProperty;
			LocalPlayerControler.Instance.LocalPlayer.Property.CraftSpacePropertyList.TryGetValue(new ViStreamUInt32((uint)(idx + 1)), out craftSpaceProperty);
            
            craftSpaceProperties.Add(craftSpaceProperty);
			idx++;
        }

        dragPanel.Begin(craftSpaceProperties, _OnRefreshItemCallback);

        // ForceScroll and the grid offset each run one frame after the step before them.
        yield return null;

        ReceiveDataCraftBattleProperty receiveDataCraftBattleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
        int currentFloor = 1;
        // A positive EnemyIndex becomes the current floor; otherwise floor 1 is used.
        if (receiveDataCraftBattleProperty != null && receiveDataCraftBattleProperty.EnemyIndex.Value > 0)
        {
            currentFloor = receiveDataCraftBattleProperty.EnemyIndex.Value;
        }

        // The scroll target counts from the top floor, minus four, and never goes below -1; e.g.
        // 30 floors and floor 5 give 21, while floor 28 gives -2, which is raised to -1.
        int forceScroll = maxFloor - currentFloor - 4;
        if (forceScroll < -1)
        {
            forceScroll = -1;
        }
        
        dragPanel.ForceScroll(forceScroll);

        yield return null;

        // On floor 1 the grid is moved down a further 32 units.
        if (currentFloor == 1)
        {
            Grid.transform.localPosition += new Vector3(0, -32, 0);
        }

        yield return null;
    }

	private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{        
        UITowerFloorComponent floorComponent = go.GetComponent<UITowerFloorComponent>();
        if (floorComponent == null)
        {
            floorComponent = go.AddComponent<UITowerFloorComponent>();        
        }

        // Item index 0 gets maxFloor-1 and later items count down; e.g. with 30 floors, index 29
        // gets 0.
        floorComponent.SetData(maxFloor - index - 1, maxFloor);		
	}

	private void _BackBtnOnClick(GameObject go)
	{
        // Ship skill data is synced and the skill list sent before the closing tweens start.
        _formationShipWnd.SynChronousData();

		PlayerCellInvoker.ModSpaceFriendSkillList(Player.LocalPlayer, BattleShipSkillMgr.Instance.SkillList);
    	SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)UISoundID.BACK], 150, 1f);

        List<ViewController> tmp = new List<ViewController>();
		tmp = cWndManager.GetAllWndModule();
 
        float backTime = 0f;        

		// Every window module with an ActiveTweens on its Anchors plays it in reverse; the longest
		// reverseTime sets the close delay, e.g. 0.3 and 0.5 give 0.5.
		foreach (ViewController vc  in tmp)
		{
			ActiveTweens tween = vc.WndRootGameobject.transform.Find("Anchors").GetComponent<ActiveTweens>();
			if (tween != null)
			{
				tween.PlayTween(false);
 
                if (tween.reverseTime > backTime)
                {
                    backTime = tween.reverseTime;
                }
			}
		}
  
        Invoke("_Close", backTime);
        // The waiting window stays up 0.2 s longer than the delay, e.g. 0.7 s for a 0.5 s delay.
        UIWaitingResponseWnd.OpenResponseWnd(0.2f + backTime, false, string.Empty);
	}
    
    private void _Close()
    {
        // Runs after the tweens finish: closes this panel, sends the parent controller back and
        // hides the mental window.
        _ClientClose();

        _GetController().GetParent().Back();
        AllWndInstance.Instance.MentalWndInstance.Hide();
    }	

    public void openForamtionWnd(int pos)
	{
		_GetController().PopChild(WndModuleDefine.WNDMODULE.WND_FORMATION_POPUP);
        // The popup receives the tower space id, the container's formation map and the clicked
        // position.
        AllWndInstance.Instance.FormationPopUpWndInstance.SetData(ConstValue.TowerSpaceId.Value, formationContainerComponent.formationDic, pos);
	}

	public void UpdateFormationView()
	{
		formationContainerComponent.UpdateFormationView();
	}

	public void ChangeFormation(int fromPos, int toPos)
	{
		formationContainerComponent.ChangeFormation(fromPos, toPos);
	}

    private void OnRuleBtnClick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
        AllWndInstance.Instance.RuleViewWndInstance.SetData(821, 822, 827, true);
    }

	private void OnRankingBtnOnClick(GameObject go)
	{
		_GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_RANK);
        AllWndInstance.Instance.RankWndInstance.SetData(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_CRAFT);
	}

	private void OnStoreBtnOnClick(GameObject go)
	{
		// The store's default shop type is set before the switch to the store window.
		AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_CRAFT;
		_GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);
	}

    private void OnSweepBtnClick(GameObject go)
    {
        int towerTotalFloor = AllWndInstance.Instance.TowerEntranceWndInstance.TowerTotalFloor();
        int maxSweepFloor = AllWndInstance.Instance.TowerEntranceWndInstance.MaxSweepFloor();
        ReceiveDataCraftBattleProperty craftBattleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
        // There are three outcomes: no sweepable floor shows one notice, a current floor above the
        // sweepable range shows another, and otherwise the sweep alert opens. E.g. with 10 floors
        // and 6 sweepable, EnemyIndex 11 or 8 shows a notice and 6 opens the alert.
        int enemyIndex = craftBattleProperty.EnemyIndex.Value;

		//	没有可扫荡副本
		if (maxSweepFloor == 0)
		{
            UITextStruct uiTextStruct = ViSealedDB<UITextStruct>.Data(1315);

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, uiTextStruct.Name);

			return;
		}

        VipRewardStruct viprwst = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
        //	玩家当前通关关卡，大于当前可扫荡层数
        if (enemyIndex > maxSweepFloor)
        {
            // An index one past the last floor, meaning a cleared tower, picks a different text
            // from other indexes above the sweepable range.
            string tipText = string.Empty;

			//	播放文本提示
            if (enemyIndex == towerTotalFloor + 1)
            {
                UITextStruct tipTextStruct = ViSealedDB<UITextStruct>.Data(1317);
                tipText = tipTextStruct.Name;
            }
            else
            {
                UITextStruct tipTextStruct = ViSealedDB<UITextStruct>.Data(1316);
                tipText = tipTextStruct.Name;
            }
        
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipText);

            return;
        }

        towerSweepAlertComponent.Show();
    }

    public void SwitchToVipTip(int targetVipLevel)
    {
        // Both tips pop the VIP tip window as a child of the entrance window; the VIP variant
        // passes 0 gold and the gold variant passes the given amount.
        AllWndInstance.Instance.TowerEntranceWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, targetVipLevel, 0);
    }

	public void SwitchToGoldTip(int targetVipLevel,int gold)
	{
		AllWndInstance.Instance.TowerEntranceWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
		AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, targetVipLevel, gold);
	}
    #endregion

}
