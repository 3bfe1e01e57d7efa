/*
 * Drives the panel for strengthening one equipped mental book of the hero chosen in the mental
 * window. SetData records the selected book and slot, moves the selection marker onto that slot
 * and redraws the detail, level, money and cost-item views. An upgrade click checks max level,
 * team level limit, gold and every cost slot, then sends the strengthen request and sets
 * bPendingUpgrade. Data callbacks then refresh the view. The equip-list callback re-selects a
 * slot, or moves to the next filled slot when the current one was emptied. AddReference must run
 * before AddEventListener and SetData, because they use the widgets it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class UIMentalStrong : BaseWinPanel
{
    private GameObject HeadContainer;
    private UICommonItemHeadComponent itemPresentComponent;
    private UILabel LevelLabel;
    private UILabel PowerLabel;
    private UILabel NextLevel;
    private UILabel NextProperty;
    private UILabel labelMoney;
    private GameObject _BtnStrong;

    /// <summary>
    /// Template row of the selected book, read from the sealed database by TemplateID in SetData; a
    /// null value means nothing has been selected yet.
    /// </summary>
    private MentalBookStruct _currentMentalBook;
    private MentalBookProperty _currentMentalProperty;

    private UICommonItemHeadComponent mentalPieceIcon;

    private UIMentalBookItemComponent[] itemList;

    private UIMentalDetailPanel mentalDetailPanelComponent;

    private GameObject btnSwitch;
    private GameObject btnTakeOff;
    private GameObject SwitchUpIcon;

    private GameObject EquipSelectView;

    /// <summary>
    /// Slot index of the book shown; -1 until SetData or OnEquipSelected runs.
    /// </summary>
    private int currentSlot = -1;

    /// <summary>
    /// Slot set from outside before a switch; when it is not -1 the equip-list callback adopts it
    /// as the current slot, and the window's Back resets it to -1.
    /// </summary>
    public int clickMentalSlot = -1;

    private bool isInit = false;

    private GameObject CostItemPrefab;
    private UIGrid CostItemGrid;

    /// <summary>
    /// Set just before the strengthen request so that only the following book-property change plays
    /// the success effect and sound.
    /// </summary>
    public bool bPendingUpgrade = false;

    /// <summary>
    /// Each callback handle is attached in AddEventListener and ended in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, System.Object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	private ViAsynCallback<ViReceiveDataNode, System.Object> equipListUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, System.Object> _ItemCallBack = new ViAsynCallback<ViReceiveDataNode, object> ();

    private GameObject _effectObj;

    public override void Show()
    {
        base.Show();

        // Item counts are read again on every show; before the first SetData there is no book
        // whose costs could be drawn.
        if (_currentMentalBook != null)
        {
            updateItemCostView();
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void _BackBtnOnClick(GameObject go = null)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24]);
        _GetController().GetParent().Back();

    }

    public override void AddReference()
    {
        // Makes repeated calls a no-op, so widgets are looked up and slot items initialised only
        // once per panel instance.
        if (isInit)
            return;
        isInit = true;
        base.AddReference();
        LevelLabel = transform.Find("MindPower/Label/Level").gameObject.GetComponent<UILabel>();
        PowerLabel = transform.Find("MindPower/Label/Power").gameObject.GetComponent<UILabel>();
        NextLevel = transform.Find("MindPower/Label/NextLevel").gameObject.GetComponent<UILabel>();
        NextProperty = transform.Find("MindPower/Label/nextProperty").gameObject.GetComponent<UILabel>();
        labelMoney = transform.Find("MindPower/MoneyWidget/Money").gameObject.GetComponent<UILabel>();
        _BtnStrong = transform.Find("MindPower/BtnStrong").gameObject;
        HeadContainer = transform.Find("MindPower/AnchorRight/HeadContainer").gameObject;
        _effectObj = transform.Find("MindPower/Effect_xinfaxiulian").gameObject;

        // The slot items and the selection marker are gathered once; the marker starts hidden
        // until SetData places it on a slot.
        if (itemList == null)
        {
            GameObject bottomObj = transform.Find("MindPower/AnchorLeft/Bottom").gameObject;
            EquipSelectView = bottomObj.transform.Find("EquipSelectView").gameObject;
            EquipSelectView.SetActive(false);
            Transform ct = bottomObj.transform.Find("EquipContainer");
            if (ct != null)
            {
                itemList = ct.GetComponentsInChildren<UIMentalBookItemComponent>(true);
                for (int i = 0, imax = itemList.Length; i < imax; i++ )
                {
                    itemList[i].init();
                }
            }
        }

        // The detail panel component is reused if the prefab has one and added otherwise; init
        // runs in both cases.
        GameObject oTopObj = transform.Find("MindPower/AnchorLeft/Top").gameObject;
        if (oTopObj != null)
        {
            mentalDetailPanelComponent = oTopObj.GetComponent<UIMentalDetailPanel>();
            if (mentalDetailPanelComponent == null)
            {
                mentalDetailPanelComponent = oTopObj.AddComponent<UIMentalDetailPanel>();
                mentalDetailPanelComponent.init();

            }
            else
            {
                mentalDetailPanelComponent.init();

            }

        }

        btnSwitch = transform.Find("MindPower/AnchorRight/ExChangeBtn").gameObject;
        SwitchUpIcon = btnSwitch.transform.Find("UpIcon").gameObject;
        SwitchUpIcon.SetActive(false);


        btnTakeOff = transform.Find("MindPower/AnchorRight/TakeOffBtn").gameObject;
        CostItemPrefab = transform.Find("MindPower/AnchorRight/CostItemPrefab").gameObject;
        CostItemGrid = transform.Find("MindPower/AnchorRight/CostItemGrid").gameObject.GetComponent<UIGrid>();
    }

    /// <summary>
    /// Looked up anew on each access from the mental window's currentRoleID, so it follows
    /// whichever hero that window has selected; the setter does nothing.
    /// </summary>
    public ReceiveDataServantInPlayerProperty servantProperty
    {
        get
        {
            return LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(AllWndInstance.Instance.MentalWndInstance.currentRoleID);
        }
        private set
        {

        }
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ItemCallBack.End();
		equipListUpdateCallback.End();
        _coinUpdateCallBack.End();
    }

	void _OnCoinUpdateCallBack (uint eventID , ViReceiveDataNode node, object oldObject)
	{
		updateMoneyCostView ();
	}

	public override void AddEventListener()
	{
		base.AddEventListener ();

		// All three buttons share one handler, which tells them apart by object name.
		UIEventListener.Get(_BtnStrong).onClick = HanderWidgetClick;
		UIEventListener.Get(btnSwitch).onClick = HanderWidgetClick;
		UIEventListener.Get(btnTakeOff).onClick = HanderWidgetClick;


		LocalPlayerControler.Instance.LocalPlayer.Property.MentalBookPropertyList.CallbackList.Attach(_ItemCallBack, _OnUpgradeSucceedCallBack);
		// The list callback is attached to the servant found at this moment, so the hero selection
		// must be in place before listeners are added.
		this.servantProperty.HeroMentalBookList.CallbackList.Attach(equipListUpdateCallback, onEquipListUpdateCallback);
		Player.LocalPlayer.Property.JinBi.CallbackList.Attach (_coinUpdateCallBack, _OnCoinUpdateCallBack);

	}

    /// <summary>
    /// Runs when the hero's equipped-book list changes, for example after a take-off or a switch.
    /// </summary>
    private void onEquipListUpdateCallback(uint eventID, ViReceiveDataNode node, object oldObject){
        if (this.clickMentalSlot != -1){
            this.currentSlot = this.clickMentalSlot;
        }
        uint id = servantProperty.HeroMentalBookList[currentSlot].MentalID.Value;
        // An ID of 0 means the slot is now empty, so the panel moves to another filled slot or
        // closes.
        if (id == 0){
            this.autoSelectNextMental();
        }
        else
        {
            MentalBookProperty tonowMBP = (MentalBookProperty)AllWndInstance.Instance.MentalWndInstance.GetEquipMentalPropertyByID(id);
            this.SetData(tonowMBP, currentSlot);
        }

        // A switch window opened from this controller is closed once the change it caused has
        // arrived.
        if (AllWndInstance.Instance.MentalSwitchWndInstance.IsOpen()
            && AllWndInstance.Instance.MentalSwitchWndInstance.GetParent() == _GetController() ){
            AllWndInstance.Instance.MentalSwitchWndInstance.Comp._OnCloseBtnClick(null);
        }
    }

    private void _OnUpgradeSucceedCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (bPendingUpgrade)
        {
            _ShowUpgradeEffect();
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[4]);
            bPendingUpgrade = false;
        }
    }

    /// <summary>
    /// Every slot item redraws itself from the same servant data.
    /// </summary>
    private void SetMentalListData(ServantInPlayerProperty servantProperty)
    {
        for (int i = 0, imax = itemList.Length; i < imax; i++)
        {
            itemList[i].SetData(servantProperty);
        }
    }

    /// <summary>
    /// Central entry point: callers pass the book property and the slot it sits in, and every view
    /// refresh starts here.
    /// </summary>
    public void SetData(MentalBookProperty mbp, int slotIdx)
    {
        this._currentMentalProperty = mbp;
        this.currentSlot = slotIdx;
        this._currentMentalBook = ViSealedDB<MentalBookStruct>.Data (mbp.TemplateID);

        this.SetMentalListData((ServantInPlayerProperty)this.servantProperty);
        for (int i = 0, imax = itemList.Length; i < imax; i++ )
        {
            // The marker is reparented under the matching slot and its local scale and position
            // are reset, so it sits exactly on that item; if no slot matches, it stays where it
            // was.
            if (itemList[i].mentalSlot == slotIdx)
            {
                EquipSelectView.SetActive(true);
                EquipSelectView.transform.parent = itemList[i].transform;
                EquipSelectView.transform.localScale = Vector3.one;
                EquipSelectView.transform.localPosition = Vector3.zero;
            }
        }

        updateView();
    }

    private void updateMentalDetailView()
    {
        mentalDetailPanelComponent.SetData(this._currentMentalProperty);
    }

    //通过数据刷新视图
    private void updateView()
    {
        updateMentalDetailView();
        updatePresentItemView();
        updateUpgradeInfoView();
        // The up arrow on the switch button shows when the mental window reports a better book for
        // this one.
        SwitchUpIcon.SetActive(AllWndInstance.Instance.MentalWndInstance.HasBetterMental(_currentMentalProperty));
    }

    private void updateUpgradeInfoView()
    {
        MentalBookProperty mbp = this._currentMentalProperty;
        MentalBookStruct mentalStruct = this._currentMentalBook;
        // Level cap from the mental window for this template; it can be below the book's own max
        // level.
        int upgradeLevelLimit = AllWndInstance.Instance.MentalWndInstance.GetMentalUpgradeLevelLimit(mentalStruct);

        // A MentalID of 0 leaves the level, power and cost labels untouched.
        if (mbp.MentalID != 0)
        {
            LevelLabel.text = String.Format(_GetTextName(103630), mbp.StrengthLevel, upgradeLevelLimit);
            PowerLabel.text = String.Format("[fee170]{0}: [ffffff]{1}", AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)mentalStruct.PropertyID),
                AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString((int)mentalStruct.PropertyID,
                (int)AllWndInstance.Instance.UIServantWndInstance.GetMentalAttrValue(mentalStruct, mbp.StrengthLevel)));
            
            // Worked example: level 4 with cap 10 gives green "5/10"; level 10 with cap 10 gives
            // next level 11, above the cap, so the label shows max-level text if the book is fully
            // levelled, or red "11/10" otherwise.
            int nextLevel = mbp.StrengthLevel + 1;

            if (nextLevel > upgradeLevelLimit)
            {
                if (AllWndInstance.Instance.MentalWndInstance.isReachMaxLevel(_currentMentalProperty, false))
                {
                    NextLevel.text = String.Format("[00ff00]{0}[-]", _GetTextName(1503));
                }
                else
                {
                    NextLevel.text = String.Format("[ff0000]{0}/{1}[-]", nextLevel, upgradeLevelLimit);
                }
            }
            else
            {
                NextLevel.text = String.Format("[00ff00]{0}/{1}", nextLevel, upgradeLevelLimit);
            }

            if (AllWndInstance.Instance.MentalWndInstance.isReachMaxLevel(_currentMentalProperty, false))
            {
                NextProperty.text = String.Format("[00ff00]{0}[-]", _GetTextName(1503));
            }
            else
            {
                NextProperty.text = String.Format("[00ff00]{0}[-]",
                    AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString((int)mentalStruct.PropertyID,
                    (int)AllWndInstance.Instance.UIServantWndInstance.GetMentalAttrValue(mentalStruct, mbp.StrengthLevel + 1)));
            }

            updateMoneyCostView();
            updateItemCostView();
        }
    }
    
    /// <summary>
    /// The colour is decided before the amount; when the cost is -1 the label is empty and
    /// isMoneyEnough passes for any balance.
    /// </summary>
    private void updateMoneyCostView()
    {
        labelMoney.color = isMoneyEnough() ? Color.white : Color.red;
        int money = getNextLevelUpgradeMoney(_currentMentalProperty);
        labelMoney.text = String.Format("{0}", money == -1 ? string.Empty : money.ToString());
    }

    /// <summary>
    /// Returns the gold for the next strengthen, or -1 at max level or when the level-up row is
    /// missing (ID 0).
    /// </summary>
    private int getNextLevelUpgradeMoney(MentalBookProperty mbp)
    {
        if (isReachMaxLevel(mbp))
        {
            return -1;
        }
        // The level-up table is keyed by current strength level, and its rank list is indexed by
        // rank value minus one. For example, level 5 and rank 3 read element 2 of row 5.
        MentalBookLevelUpStruct mentalLevelStruct = ViSealedDB<MentalBookLevelUpStruct>.Data(mbp.StrengthLevel);
        if (mentalLevelStruct.ID == 0)
        {
            HayDebug.LogError("the mental book level up struct is invalid!please check!");
            return -1;
        }
        ViStaticArray<MentalBookLevelUpStruct.MentalBookRankNode> staticArray = mentalLevelStruct.MentalBookRankNodeList;
        return staticArray[_currentMentalBook.MentalRankValue - 1].NeedGold;
    }

    private void updatePresentItemView()
    {
        HeadContainer.SetActive(true);
        // The head icon is created once under HeadContainer and then only given new data.
        if (itemPresentComponent == null)
        {
            GameObject presentObj = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
            presentObj.SetActive(true);
            presentObj.transform.localScale = Vector3.one;
            presentObj.transform.localPosition = Vector3.zero;
            itemPresentComponent = presentObj.transform.GetComponent<UICommonItemHeadComponent>();
        }
        itemPresentComponent.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, (int)_currentMentalProperty.TemplateID, true, 0, -1, 0, _currentMentalProperty.StrengthLevel);
    }

    private void updateItemCostView()
    {
        // Each pass destroys the grid's first child until none remain, so old cost slots never
        // pile up.
        while (CostItemGrid.transform.childCount > 0)
        {
            NGUITools.Destroy(CostItemGrid.GetChild(0));
        }
        MentalBookLevelUpStruct mentalLevelStruct = ViSealedDB<MentalBookLevelUpStruct>.Data(_currentMentalProperty.StrengthLevel);

        // Uses the same level row and rank index as getNextLevelUpgradeMoney, without its
        // max-level or missing-row checks.
        MentalBookLevelUpStruct.MentalBookRankNode mentalbookUpgrade = mentalLevelStruct.MentalBookRankNodeList[_currentMentalBook.MentalRankValue - 1];
        for (int i = 0; i < mentalbookUpgrade.CostItemNodeList.Length; i++)
        {
            MentalBookLevelUpStruct.CostItemNode costItem = mentalbookUpgrade.CostItemNodeList[i];
            // Nodes with a zero item ID or zero count are empty entries and get no slot.
            if (costItem.ItemID > 0 && costItem.ItemCount > 0)
            {
                GameObject obj = NGUITools.AddChild(CostItemGrid.gameObject, CostItemPrefab);
                obj.SetActive(true);

                UIMentalStrongUpCostItemComponent uc = obj.GetComponent<UIMentalStrongUpCostItemComponent>();

                // A cost component is added and bound to this panel only when the new copy lacks
                // one.
                if (uc == null)
                {
                    uc = obj.AddComponent<UIMentalStrongUpCostItemComponent>();
                    uc.init(this);
                }
                // Only the item type is placed here, so these slots count from the inventory.
                uc.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, costItem.ItemID, costItem.ItemCount);
            }

        }

        // The grid is laid out at once, so the new slots are positioned in the same frame.
        CostItemGrid.repositionNow = true;
        CostItemGrid.Reposition();
    }

    public void HanderWidgetClick(GameObject obj)
    {
        HayDebug.Log(obj.name + "onclick");

        // Dispatches on the object's name, so renaming a button in the prefab silently stops its
        // action.
        switch (obj.transform.name)
        {
            case "BtnStrong":
                onClickUpgradeButton();
                break;
            case "CloseBtn":
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MENTALSTRONG);
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MENTALMSG);
                break;
            case "CloseBg":

                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MENTALSTRONG);
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MENTALMSG);
                break;
            case "TakeOffBtn":
                this.takeOff();
                break;
            case "ExChangeBtn":
                this.openSwitchWindow();
                break;
        }
    }

    /// <summary>
    /// Local check against the template's MentalMaxLevel, used only for the gold cost; the upgrade
    /// button uses the mental window's own check.
    /// </summary>
    private bool isReachMaxLevel(MentalBookProperty mbp)
    {
        return mbp.StrengthLevel >= this._currentMentalBook.MentalMaxLevel;
    }

    private void onClickUpgradeButton()
    {
        //判断是否已满级
        if (AllWndInstance.Instance.MentalWndInstance.isReachMaxLevel(this._currentMentalProperty, true))
        {
            return;
        }

        // The team level limit is checked after the max level, so a fully levelled book never
        // reaches this check.
        if (AllWndInstance.Instance.MentalWndInstance.isTeamLevelLimit(this._currentMentalProperty, true))
        {
            return;
        }

        //判断金币是否足够

        if (!isMoneyEnough())
        {
            // Not enough gold opens the buy-gold prompt over this window, and no request is sent.
            LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_GOLD, AllWndInstance.Instance.MentalStrongWndInstance);
            return;
        }
        List<ConsumeItems> ConsumeItemList = new List<ConsumeItems>();

        UIMentalStrongUpCostItemComponent[] arr = CostItemGrid.GetComponentsInChildren<UIMentalStrongUpCostItemComponent>(true);
        // Cost slots are walked from last to first; the first slot that falls short stops the
        // upgrade and points the player to where that item can be obtained.
        for (int i = arr.Length - 1; i > -1; i--)
        {
            UIMentalStrongUpCostItemComponent comCost = arr[i];
            if (!comCost.isCmp())
            {
                //道具不足,弹出系统提示和道具的任务追踪界面
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(103640));
                AllWndInstance.Instance.MentalStrongWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
				RewardItems costItem;
				costItem = new RewardItems();

				costItem.ItemID = (uint)comCost.costItemId;
				costItem.ItemType = (byte)comCost.itemType;
                AllWndInstance.Instance.UIItemTrackWndInstance.SetData(costItem);
                return;
            }
            else
            
            if (comCost.itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
            {
				ConsumeItems consume;
				consume = new ConsumeItems ();
				consume.ItemType = 1;
				consume.ItemID = (ulong)comCost.costItemId;
				consume.ItemCount = (uint)comCost.needCount;
                ConsumeItemList.Add(consume);
            }
            else
            {
                List<ViReceiveDataNode> costMentalList = comCost.CostItems;
                for (int j = 0; j < costMentalList.Count; j++)
                {
                    ViReceiveDataNode node = costMentalList[j];    
                    ConsumeItems consume;
                    consume = new ConsumeItems();
                    consume.ItemType = 4;
                    consume.ItemID = (node as ReceiveDataMentalBookProperty).MentalID.Value;
                    consume.ItemCount = 1;
                    ConsumeItemList.Add(consume);
                }
            }
        }

        // Order matters here: the waiting overlay opens and bPendingUpgrade is set before the
        // request, so the property callback can react to the reply.
        UIWaitingResponseWnd.OpenResponseWnd();
        bPendingUpgrade = true;
        // The servant data is saved before the request is sent, so the state before the change
        // stays available.
        AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = (ServantInPlayerProperty)this.servantProperty;
        PlayerCellInvoker.PlayerRequestStrengthMental(Player.LocalPlayer, this._currentMentalProperty.MentalID);

    }

    /// <summary>
    /// Called by a cost slot's click; inventory items open item tracking, and book costs open the
    /// chooser with that slot.
    /// </summary>
    public void AddItemOnClick(UIMentalStrongUpCostItemComponent costItemComponent)
    {
        if (costItemComponent.itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            //道具跳转
            AllWndInstance.Instance.MentalStrongWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
			RewardItems costItem;
			costItem = new RewardItems ();
			costItem.ItemID = (uint)costItemComponent.costItemId;
			costItem.ItemType = (byte)GameItemType.GAME_ITEM_TYPE_ITEM;
            AllWndInstance.Instance.UIItemTrackWndInstance.SetData(costItem);
        }
        else
        {
            if (AllWndInstance.Instance.MentalWndInstance.isTeamLevelLimit(_currentMentalProperty, true))
            {
                return;
            }

            //装备选择
            AllWndInstance.Instance.MentalStrongWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_CHOOSE);
            AllWndInstance.Instance.UIServantEquipStarUpChooseInstance.SetData(costItemComponent);
        }
    }

    private void takeOff()
    {
        // Checks that a template row has been set; the request itself is sent with the property's
        // MentalID and the mental window's current hero ID.
        if (_currentMentalBook != null)
        {
            AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = (ServantInPlayerProperty)this.servantProperty;
            PlayerCellInvoker.PlayerRequestTakeOffMental(Player.LocalPlayer, (uint)AllWndInstance.Instance.MentalWndInstance.GetCurrentHero().ID, _currentMentalProperty.MentalID);
        }
        else
        {
            HayDebug.LogError("the mental to take off is null!");
        }
    }

    /// <summary>
    /// The switch window opens as a child of this window and gets the current book and slot in
    /// switch mode.
    /// </summary>
    public void openSwitchWindow()
    {
        AllWndInstance.Instance.MentalStrongWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_MENTALSWITCH);
        AllWndInstance.Instance.MentalSwitchWndInstance.SetData(this._currentMentalProperty, MentalSwitchType.TYPE_SWITCH, currentSlot);
    }

    private bool isMoneyEnough()
    {
        // Compares the next-level gold with the JinBi balance; a -1 cost passes for any balance.
        int currentMoney = getNextLevelUpgradeMoney(this._currentMentalProperty);
        long playerMoney = getPlayerMoney();
        return playerMoney >= currentMoney;
    }

    private long getPlayerMoney()
    {
        return Player.LocalPlayer.Property.JinBi.Value;
    }

    private void _ShowUpgradeEffect()
    {
        // Turning the effect object off and on again re-enables it even when it was already
        // active.
        _effectObj.SetActive(false);
        _effectObj.SetActive(true);
    }

    /// <summary>
    /// Called when a slot item is picked; the slot's equipped MentalID is turned into a property
    /// and shown through SetData.
    /// </summary>
    public void OnEquipSelected(UIMentalBookItemComponent equipComponent)
    {
        
        this.currentSlot = equipComponent.mentalSlot;

        uint id = servantProperty.HeroMentalBookList[currentSlot].MentalID.Value;

        this.SetData(LocalPlayerControler.Instance.GetMentalBookProperty(id), currentSlot);

    }

    /// <summary>
    /// Searches the other slots in ring order for one holding a book, and goes back when none is
    /// found. Example with 4 slots and current slot 1: slots 2, 3 and 0 are checked, and the loop
    /// ends on returning to 1.
    /// </summary>
    public void autoSelectNextMental()
    {
        int nextSlot = (this.currentSlot + 1) % AllWndInstance.Instance.MentalWndInstance.MAX_SLOT_COUNT;
        int times = 0;
        while (nextSlot != this.currentSlot)
        {
            times++;
            uint id = servantProperty.HeroMentalBookList[nextSlot].MentalID.Value;
            if (id > 0)
            {
                this.SetData(LocalPlayerControler.Instance.GetMentalBookProperty(id), nextSlot);
                return;
            }
            else
            {
                nextSlot = (nextSlot + 1) % AllWndInstance.Instance.MentalWndInstance.MAX_SLOT_COUNT;
            }

            // Extra guard that stops the scan after more steps than there are slots.
            if (times > AllWndInstance.Instance.MentalWndInstance.MAX_SLOT_COUNT)
            {
                break;
            }
        }

        this._BackBtnOnClick(null);

    }

}
