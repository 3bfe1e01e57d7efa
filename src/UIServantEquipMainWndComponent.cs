/*
 * Runs the hero equipment detail panel: a row of slot tiles, one selection frame and five
 * sub-panels, of which the tabs switch between four. SetData stores hero and slot, fills the tiles
 * and selects the current slot. Selection runs the EquipSlot setter, which loads the item, hands
 * it to every sub-panel, moves the level listeners onto it and refreshes hint icons. Level
 * increases are forwarded to the sub-panels and tiles. Previous and next buttons walk the servant
 * window's sorted hero list. AddReference must run first, because the setter and tab code use the
 * panels it binds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class UIServantEquipMainWndComponent : BaseWinPanel
{
	//当前展现的英雄数据 单人模式
	public ReceiveDataServantInPlayerProperty servantInPlayerProperty;
	//当前选择的装备格子
	private int equipSlot = 0;
	//当前选择的装备数据
	private ReceiveDataEquipProperty receiveDataEquipProperty;
	//当前选择的装备静态数据
	private EquipStruct equipStruct;
	//选项按钮
	private UITabContainerComponent tabContainerComponent;
	//装备组件集合
	private UIServantEquipMainItemComponent[] equipList;
	//选择指示框
	private GameObject EquipSelectView;
	//初始化
	private bool isInit;
	//装备升星面板
	private UIServantEquipStarUpPanelComponent equipStarUpPanelComponent;
	//装备强化面板
	private UIServantEquipStrengPanelComponent equipStrengPanelComponent;
	//装备套装面板
	private UIServantEquipSuitPanelComponent equipSuitPanelComponent;
	//装备属性面板
	private UIServantEquipInfoPanelComponent equipInfoPanelComponent;
	//装备进阶面板
	private UIServantEquipRankUpPanelComponent equipRankUpPanelComponent;


	private GameObject TakeOffBtn;
	private GameObject ExChangeBtn;
	private GameObject NextServantBtn;
	private GameObject PreServantBtn;

	private UILabel SuitCountLabel;
	//界面标题
	private UILabel LabelTitle;

	public enum EQUIP_SHOW_STATE
	{
		None,
		//强化
		EQUIP_STRENG,
		//升星
		EQUIP_STARUP,
		//进阶
		EQUIP_RANKUP,
		//装备套装
		EQUIP_SUIT
	}

	/// <summary>
	/// Each handle is ended before it is attached again (initView, addPropertyListener) and when
	/// DeleteEventListener runs.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode,object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();
	private ViAsynCallback<ViReceiveDataNode,object> _EquipStrengthUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();
	private ViAsynCallback<ViReceiveDataNode,object> _EquipStarUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();
	private ViAsynCallback<ViReceiveDataNode,object> _EquipRankUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();
	private ViAsynCallback<ViReceiveDataNode,object> _EquipRankExpUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();


	/// <summary>
	/// Assigning reloads the slot. For an equipped slot it resolves the item and its template,
	/// moves the level listeners onto this item and passes it to all five sub-panels. If the
	/// current tab is rank up or star up but the item's rank is below that tab's limit, a notice is
	/// shown and the tab falls back to strengthen. For an empty slot only the number is stored and
	/// nothing is refreshed.
	/// </summary>
	public int EquipSlot
	{
		set
		{
			equipSlot = value;
			// One-based: slot 1 reads HeroEquipList[0].
			ReceiveDataServantEquip servantEquip = servantInPlayerProperty.HeroEquipList[equipSlot - 1];
			if (servantEquip.EquipID.Value > 0)
			{
				receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)servantEquip.EquipID.Value);
				equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
				// Listeners follow the selected item, so a slot change moves them from the
				// previous item to this one.
				addPropertyListener();
				equipStarUpPanelComponent.SetData(servantInPlayerProperty,receiveDataEquipProperty);
				equipStrengPanelComponent.SetData(servantInPlayerProperty,receiveDataEquipProperty);
				equipSuitPanelComponent.SetData(servantInPlayerProperty,receiveDataEquipProperty);
				equipInfoPanelComponent.SetData(receiveDataEquipProperty);
				equipRankUpPanelComponent.SetData(servantInPlayerProperty,receiveDataEquipProperty);
				if (ShowState == EQUIP_SHOW_STATE.EQUIP_RANKUP)
				{
					//突破等r级小于30级
					if (equipStruct.EquipRankValue < ConstValue.EquipRankRankLimit.Value)
					{
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						//提示突破等级不到30
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(1446).Name);
						UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
						data.TabIndex = (int)EQUIP_SHOW_STATE.EQUIP_STRENG;
						// Calls the tab handler directly so panels and title update as if
						// strengthen were clicked; that handler still applies its own open check
						// and may return without switching.
						_TabOnClick(tabContainerComponent,data);
					}
				}else if (ShowState == EQUIP_SHOW_STATE.EQUIP_STARUP){
					//升星等r级小于30级
					if (equipStruct.EquipRankValue < ConstValue.EquipStarRankLimit.Value)
					{
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						//提示升星等级不到30
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(1449).Name);
						UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
						data.TabIndex = (int)EQUIP_SHOW_STATE.EQUIP_STRENG;
						_TabOnClick(tabContainerComponent,data);
					}
				}

				// Any running hint refresh is stopped first; a new one starts only while this
				// object is active in the hierarchy, so an inactive panel keeps its current icons.
				StopAllCoroutines ();
				if (this.gameObject.activeInHierarchy)
					StartCoroutine (UpDateOpPoint ());

				//刷新校验
				UpDateSuitCount();
			}
		}
		get
		{
			return equipSlot;
		}
	}

	public override void AddReference()
	{
		base.AddReference();

		// base.AddReference runs on every call; the lookups below run only once.
		if (isInit)
		{
			return;
		}
		LabelTitle = transform.Find("AnchorCenter/P_UIPanel2/Container/LabelTitle").GetComponent<UILabel>();
		//初始化装备组件
		equipList = transform.Find("AnchorCenter/ServantEquipPanel/Grid").GetComponentsInChildren<UIServantEquipMainItemComponent>();
		for (int i = 0;i < equipList.Length ;i++) 
		{
			equipList[i].init();
		}
		//初始化选择框
		EquipSelectView = transform.Find("AnchorCenter/ServantEquipPanel/EquipSelectView").gameObject;
		// The frame stays hidden until a slot is selected; OnEquipSelected reparents it onto the
		// chosen tile.
		EquipSelectView.SetActive(false);

		// Each sub-panel below is taken from its node when already present, otherwise added and
		// then initialised; a panel already on the node gets no init call here.
		GameObject equipInfoPanelComponentObject = transform.Find("AnchorCenter/InfoContainer").gameObject;
		//获取下装备属性面板调用指针
		equipInfoPanelComponent = equipInfoPanelComponentObject.GetComponent<UIServantEquipInfoPanelComponent>();
		//判断是否获取下来 SUI装备属性
		if (equipInfoPanelComponent == null)
		{
			equipInfoPanelComponent = equipInfoPanelComponentObject.AddComponent<UIServantEquipInfoPanelComponent>();
			equipInfoPanelComponent.init();
		}

		//绑定装备强化面板
		GameObject spanelComponentObject = transform.Find("AnchorCenter/EquipStrengPanel").gameObject;
		equipStrengPanelComponent = spanelComponentObject.GetComponent<UIServantEquipStrengPanelComponent>();
		if (equipStrengPanelComponent == null)
		{
			equipStrengPanelComponent = spanelComponentObject.AddComponent<UIServantEquipStrengPanelComponent>();
			equipStrengPanelComponent.init();
		}
		
		GameObject equipRankUpPanelObject = transform.Find("AnchorCenter/EquipRankUpPanel").gameObject;
		equipRankUpPanelComponent = equipRankUpPanelObject.GetComponent<UIServantEquipRankUpPanelComponent>();
		if (equipRankUpPanelComponent == null)
		{
			equipRankUpPanelComponent = equipRankUpPanelObject.AddComponent<UIServantEquipRankUpPanelComponent>();
			equipRankUpPanelComponent.init();
		}
		//绑定装备星星面板
		GameObject upPanelComponentObject = transform.Find("AnchorCenter/EquipStarUpPanel").gameObject;
		equipStarUpPanelComponent = upPanelComponentObject.GetComponent<UIServantEquipStarUpPanelComponent>();
		if (equipStarUpPanelComponent == null)
		{
			equipStarUpPanelComponent = upPanelComponentObject.AddComponent<UIServantEquipStarUpPanelComponent>();
			equipStarUpPanelComponent.init();
		}

		//绑定装备套装面板
		GameObject suitPanelComponentObject = transform.Find("AnchorCenter/EquipSuitPanel").gameObject;
		equipSuitPanelComponent = suitPanelComponentObject.GetComponent<UIServantEquipSuitPanelComponent>();
		if (equipSuitPanelComponent == null)
		{
			equipSuitPanelComponent = suitPanelComponentObject.AddComponent<UIServantEquipSuitPanelComponent>();
			equipSuitPanelComponent.init();
		}
		SuitCountLabel = transform.Find("AnchorCenter/TabContainer/SuitCountLabel").GetComponent<UILabel>();
		
		TakeOffBtn = transform.Find("AnchorCenter/TakeOffBtn").gameObject;
		ExChangeBtn = transform.Find("AnchorCenter/ExChangeBtn").gameObject;
		PreServantBtn = transform.Find("AnchorCenter/Btn_PreServant").gameObject;
		NextServantBtn = transform.Find("AnchorCenter/Btn_NextServant").gameObject;
		transform.localPosition = new Vector3 (0, 0, -1000);

		// isInit is set before SetData so any later AddReference returns early; the first hero and
		// slot come from the window instance's own fields.
		isInit = true;
		//数据加注
		SetData(AllWndInstance.Instance.UIServantEquipMainInstance.servantInPlayerProperty,AllWndInstance.Instance.UIServantEquipMainInstance.equipSlot);
	}

	public override void AddEventListener ()
	{
		base.AddEventListener ();
		UIEventListener.Get(TakeOffBtn).onClick = _TakeOffBtnOnClick;
		UIEventListener.Get(ExChangeBtn).onClick = _ExChangeBtnOnClick;
		UIEventListener.Get(PreServantBtn).onClick = _PreServantBtnOnClick;
		UIEventListener.Get(NextServantBtn).onClick = _NextServantBtnOnClick;
	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}

	void Update ()
	{

	}


	//设置英雄数据
	public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty,int equipSlot)
	{
		// The hero must be stored before initView, which fills the tiles and selects the slot
		// through the EquipSlot setter.
		this.servantInPlayerProperty = servantInPlayerProperty;
		// Stored directly rather than through EquipSlot; initEquipListView then selects the
		// matching tile, which runs the setter with this value.
		this.equipSlot = equipSlot;
		initView ();

		// The shared bottom window's title shows the hero template's name, and is left unchanged
		// when the lookup gives null.
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);
		if (heroStruct != null)
		{
			AllWndInstance.Instance.MainBottomWndInstance.SetTitle(heroStruct.Name);
		}
	}
	//UI初始化
	private void initView()
	{
		//初始化装备列表
		initEquipListView ();
		// Builds tabs only on the first call; later calls keep the existing tab state.
		initTabContainer ();
		//货币更新
		_coinUpdateCallBack.End();
		// The coin handle is ended before being attached again on each SetData, and coin changes
		// go to the strengthen and rank up panels.
		Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack,_OnCoinUpdateCallBack);
	}
	//刷新当前格子的装备
	public void UpdateEquip()
	{
		// Reassigning the same slot runs the setter again, reloading item, panels, listeners and
		// hints.
		EquipSlot = equipSlot;
	}

	//切换到下一个装备
	public void SwitchToNextEquipSlot()
	{
		// EquipSlot - 1 is used as the current tile's array index, so tiles must be ordered by
		// slot. The loop checks Length - 1 other tiles with wraparound and never revisits the
		// current one: with 8 tiles and EquipSlot 3 it visits indices 3 to 7, then 0 and 1.
		int nextSlot = EquipSlot - 1;
		bool hasEquip = false;
		for (int i = 1; i < this.equipList.Length; ++i)
		{
			nextSlot = (nextSlot + 1) % this.equipList.Length;
			if (this.equipList[nextSlot].receiveDataEquipProperty != null)
			{
				hasEquip = true;
				break;
			}
		}
		if (hasEquip)
		{
			this.UpdateSuitEquip(this.equipList[nextSlot].equipSlot);
		}
		else 
		{
			// No other tile holds an item, so the panel steps back.
			_BackBtnOnClick ();
		}
	}

	//更新当前套装
	public void UpdateSuitEquip(int slot)
	{
		// Selecting the matching tile runs the EquipSlot setter; if no tile has this slot, only
		// the suit panel and counter refresh.
		for (int i = 0; i < equipList.Length; i++) 
		{
			UIServantEquipMainItemComponent itemComponent = equipList[i];
			if (itemComponent.equipSlot == slot)
			{
				OnEquipSelected(itemComponent);
				break;
			}
		}
		equipSuitPanelComponent.initView();
		//刷新套装的计数器
		UpDateSuitCount ();
	}

	//刷新套装个数
	private void UpDateSuitCount()
	{
		// Counts equipped slots whose template shares the selected item's EquipSuitID, the
		// selected item included; equipStruct must already be set by the setter. With 3 matches
		// and a slot count of 8 the label reads (3/8).
		int suitCount = 0;
		for (int i = 0; i < ReceiveDataServantEquipList.Count; i++)
		{
			ReceiveDataServantEquip slot = servantInPlayerProperty.HeroEquipList[i];
			if (slot.EquipID.Value > 0)
			{
				ReceiveDataEquipProperty data = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)slot.EquipID.Value);
				EquipStruct slotEquipStruct = ViSealedDB<EquipStruct>.Data(data.TemplateID.Value);
				if(slotEquipStruct.EquipSuitID == equipStruct.EquipSuitID)
				{
					suitCount++;
				}
			}
		}
		SuitCountLabel.text = string.Format("({0}/{1})",suitCount,ReceiveDataServantEquipList.Count);
	}
	//增加装备改变事件
	private void addPropertyListener()
	{
		// All four handles are ended before attaching to the new item, so the previous item's
		// hooks are dropped first.
		removePropertyListener();
		receiveDataEquipProperty.StrengthLevel.CallbackList.Attach(_EquipStrengthUpdateCallBack,_OnEquipStrengthUpdateCallBack);
		receiveDataEquipProperty.StarLevel.CallbackList.Attach(_EquipStarUpdateCallBack,_OnEquipStarUpdateCallBack);
		receiveDataEquipProperty.UpgradeLevel.CallbackList.Attach(_EquipRankUpdateCallBack,_OnEquipRankUpdateCallBack);
		receiveDataEquipProperty.UpgradeExp.CallbackList.Attach(_EquipRankExpUpdateCallBack,_OnEquipRankExpUpdateCallBack);
	}

	private void removePropertyListener()
	{
		_EquipStrengthUpdateCallBack.End();
		_EquipStarUpdateCallBack.End();
		_EquipRankUpdateCallBack.End();
		_EquipRankExpUpdateCallBack.End();
	}

	//删除事件
	public override void DeleteEventListener ()
	{
		base.DeleteEventListener ();
		//删除监听
		removePropertyListener();
		// Also removes every tile's listeners and the coin hook.
		for (int i = 0;i < equipList.Length ;i++) 
		{
			UIServantEquipMainItemComponent itemComponent = equipList[i];
			itemComponent.RemoveEventListener();
		}
		_coinUpdateCallBack.End();
	}
	//仙币改变回调
	private void _OnCoinUpdateCallBack(uint eventID, 
	                                   ViReceiveDataNode node,
	                                   object oldObject)
	{
		//装备强化面板
		equipStrengPanelComponent.OnCoinUpdateCallBack();
		equipRankUpPanelComponent.OnCoinUpdateCallBack();
	}
	//装备强化等级改变回调
	private void _OnEquipStrengthUpdateCallBack(uint eventID, 
	                                  ViReceiveDataNode node,
	                                  object oldObject)
	{
	  // oldObject is the previous value and must print as an integer. Only an increase continues,
	  // so an equal or lower value is ignored.
	  int old = int.Parse(oldObject.ToString());
	  if(old >= receiveDataEquipProperty.StrengthLevel.Value)
	     return;
		equipInfoPanelComponent.OnEquipStrengthUpdateCallBack(eventID,node,oldObject);
		equipStrengPanelComponent.OnEquipStrengthUpdateCallBack(eventID,node,oldObject);
		// Restarts the hint icon refresh and redraws every tile with the update flag.
		StopAllCoroutines();
		StartCoroutine(UpDateOpPoint());
		updateEquipListView (true);
	}
	//装备星级改变回调 
	private void _OnEquipStarUpdateCallBack(uint eventID, 
	                                  ViReceiveDataNode node,
	                                  object oldObject)
	{
		int old = int.Parse(oldObject.ToString());
		if(old >= receiveDataEquipProperty.StarLevel.Value)
			return;
		equipInfoPanelComponent.OnEquipStarUpdateCallBack(eventID,node,oldObject);
		equipStarUpPanelComponent.OnEquipStarUpdateCallBack(eventID,node,oldObject);
		StopAllCoroutines();
		StartCoroutine(UpDateOpPoint());
		updateEquipListView (true);
		// A star increase also passes WND_STAR_UP to PopChild on the equip main window, gives the
		// new property and the servant window's stored old property to the colour attribute
		// window, then plays a sound.
		AllWndInstance.Instance.UIServantEquipMainInstance.PopChild (WndModuleDefine.WNDMODULE.WND_STAR_UP);
		AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(1, receiveDataEquipProperty, AllWndInstance.Instance.UIServantWndInstance.oldEquipProperty);

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[23]);
	}
	//装备进阶改变
	private void _OnEquipRankUpdateCallBack(uint eventID, 
	                                  ViReceiveDataNode node,
	                                  object oldObject)
	{
		int old = int.Parse(oldObject.ToString());
		if(old >= receiveDataEquipProperty.UpgradeLevel.Value)
			return;
		equipInfoPanelComponent.OnEquipRankUpdateCallBack(eventID,node,oldObject);
		equipRankUpPanelComponent.OnEquipRankUpdateCallBack(eventID,node,oldObject);
		StopAllCoroutines();
		StartCoroutine(UpDateOpPoint());
		updateEquipListView (true);
	}
	//装备进阶成长值改变
	private void _OnEquipRankExpUpdateCallBack(uint eventID, 
	                                  ViReceiveDataNode node,
	                                  object oldObject)
	{
		// Exp changes skip the increase check, so every change reaches the rank up panel and the
		// tiles.
		equipRankUpPanelComponent.OnEquipRankExpUpdateCallBack(eventID,node,oldObject);
		updateEquipListView (true);
	}
	//初始化装备列表
	private void initEquipListView()
	{
		// Every tile gets the hero; a tile whose equipSlot matches the stored slot is selected,
		// which runs the setter. If none matches, nothing is selected.
		for (int i = 0;i < equipList.Length ;i++) 
		{
			UIServantEquipMainItemComponent itemComponent = equipList[i];
			itemComponent.SetData(servantInPlayerProperty);
			if (itemComponent.equipSlot == equipSlot)
			{
				OnEquipSelected(itemComponent);
			} 
		}
	}
	//刷新列表
	public void updateEquipListView(bool isUpdate = true)
	{
		for (int i = 0;i < equipList.Length ;i++) 
		{
			UIServantEquipMainItemComponent itemComponent = equipList[i];
			// isUpdate is passed on unchanged to each tile's initView.
			itemComponent.initView(isUpdate);
		}
	}
	//装备选择后刷新内容
	public void OnEquipSelected(UIServantEquipMainItemComponent equipComponent)
	{
		EquipSelectView.SetActive (true);
		// The single selection frame is moved under the chosen tile and reset to its origin before
		// EquipSlot loads that slot.
		EquipSelectView.transform.parent = equipComponent.transform;
		EquipSelectView.transform.localScale = Vector3.one;
		EquipSelectView.transform.localPosition = Vector3.zero;
		EquipSlot = equipComponent.equipSlot;
	}

	//初始化选择页面
	private void initTabContainer()
	{
		if (tabContainerComponent != null)
		{
			return;
		}
		GameObject tabContainerComponentObject = transform.Find("AnchorCenter/TabContainer").gameObject;
		tabContainerComponent = tabContainerComponentObject.AddComponent<UITabContainerComponent>();
		tabContainerComponent.init(_TabOnClick);
		//显示按钮
		List<EQUIP_SHOW_STATE> list = new List<EQUIP_SHOW_STATE>();
		list.Add (EQUIP_SHOW_STATE.EQUIP_STRENG);
		list.Add(EQUIP_SHOW_STATE.EQUIP_RANKUP);
		list.Add (EQUIP_SHOW_STATE.EQUIP_STARUP);
		List<UITabContainerComponent.TabDataStruct> tabList = new List<UITabContainerComponent.TabDataStruct>();
		for (int i = 0; i < list.Count; i++) 
		{
			UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
			// SortIndex takes the enum value rather than the list position.
			data.SortIndex = (int)list[i];
			data.TabIndex = (int)list[i];
			data.TabName = TabName(list[i]);
			if (list[i] == EQUIP_SHOW_STATE.EQUIP_SUIT) 
			{
				data.offSetY = 8;
			} 
			tabList.Add(data);
		}
		// A default tab set by jumpToEquip is used once and then reset to None; otherwise
		// strengthen is selected.
		if (AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState != EQUIP_SHOW_STATE.None)
		{
			tabContainerComponent.SetData(tabList,(int)AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState,true);
			AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState = EQUIP_SHOW_STATE.None;
		}else{
			tabContainerComponent.SetData(tabList,(int)list[0],true);
		}
	}

	
	private string TabName(EQUIP_SHOW_STATE showState)
	{
		if (showState == EQUIP_SHOW_STATE.EQUIP_STRENG)
		{
			return _GetTextName(1425);
		}

		if(showState == EQUIP_SHOW_STATE.EQUIP_STARUP)
		{
			return _GetTextName(1426);
		}

		if(showState == EQUIP_SHOW_STATE.EQUIP_SUIT)
		{
			return _GetTextName(1428);
		}

		if (showState == EQUIP_SHOW_STATE.EQUIP_RANKUP) 
		{
			return _GetTextName(1424);
		}

		return string.Empty;
	}
	//页签切换
	private void _TabOnClick(UITabContainerComponent Component,UITabContainerComponent.TabDataStruct data)
	{
		// Each tab first checks that its function is open. Rank up and star up also need the
		// selected item's rank at or above the configured limit, otherwise a notice is shown and
		// the tab does not change. With no item selected only the open check applies; suit has no
		// check.
		EQUIP_SHOW_STATE showState = (EQUIP_SHOW_STATE)data.TabIndex;
        if (showState == EQUIP_SHOW_STATE.EQUIP_RANKUP)
		{
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_UPGRADE, true))
            {
                return;
            }

			if (receiveDataEquipProperty != null)
			{
				EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
				//突破等r级小于30级
				if (equipStruct.EquipRankValue < ConstValue.EquipRankRankLimit.Value)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					//提示突破等级不到30
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(1446).Name);
					return;
				}
			}
		}else if (showState == EQUIP_SHOW_STATE.EQUIP_STARUP)
		{
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_STAR, true))
            {
                return;
            }

            if (receiveDataEquipProperty != null)
			{
				EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
				//升星等r级小于30级
				if (equipStruct.EquipRankValue < ConstValue.EquipStarRankLimit.Value)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					//提示升星等级不到30
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(1449).Name);
					return;
				}
			}
		}else if (showState == EQUIP_SHOW_STATE.EQUIP_STRENG)
        {
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_STRENGTH, true))
            {
                return;
            }
        }
		else if(showState == EQUIP_SHOW_STATE.EQUIP_SUIT)
        {
        }
 		
		// Highlight, visible sub-panel and title change only after all checks pass.
		Component.UpdateTabSelectView (data);
        ShowState = (EQUIP_SHOW_STATE)data.TabIndex;
		LabelTitle.text = data.TabName;
	}

	//返回按钮点击
	public void _BackBtnOnClick(GameObject go = null)
	{
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24]);

		_GetController().GetParent().Back();
	}
	//卸装按钮点击
	public void _TakeOffBtnOnClick(GameObject go = null)
	{
		// receiveDataEquipProperty is null until some slot with an item was selected; while it is
		// null the no-item notice is shown.
		if (receiveDataEquipProperty != null && receiveDataEquipProperty.EquipID.Value > 0)
		{
			AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = servantInPlayerProperty;
			// The current hero is stored on the servant window before the take-off request is sent
			// with the item's hero and ID.
			PlayerCellInvoker.PlayerRequestTakeOffEquip(Player.LocalPlayer,receiveDataEquipProperty.EquipHero.Value,receiveDataEquipProperty.EquipID.Value);
		}else{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1402).Name);
		}
	}
	//更换按钮点击
	public void _ExChangeBtnOnClick(GameObject go = null)
	{

		_GetController ().PopChild (WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND);
		AllWndInstance.Instance.UIServantEquipRecommendInstance.SetData (servantInPlayerProperty,equipSlot);
	}

	//角色左右查看时⌒幻骰计装备角色
	private ReceiveDataServantInPlayerProperty FindAdjacentServantWithEquips(ReceiveDataServantInPlayerProperty servantProperty, bool forward, out int EquipSlot)
	{
		// Finds the current hero in the servant list's sorted template IDs, skipping entries with
		// no data or RankID 0 or less; if it is not found, the walk starts from index 0. It then
		// steps forward or back with wraparound up to count times and returns the first valid hero
		// the player owns that has an item in any of the first eight slots, with EquipSlot set to
		// the lowest such slot. Otherwise it returns null with slot 0. The walk can wrap back to
		// the current hero.
		EquipSlot = 0;
		if (servantProperty == null)
		{
			return null;
		}

		int currentIndex = 0;
		List<int> sortedList = AllWndInstance.Instance.UIServantWndInstance.Comp.servantListPanelComponent.CurrentSortServantList();
		int count = sortedList.Count;
		for (int i = 0; i < count; i++)
		{
			HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(sortedList[i]);
			if (heroStruct == null || heroStruct.RankID <= 0)
			{
				continue;
			}
			if (heroStruct.ID == (int)servantProperty.TemplateID)
			{
				currentIndex = i;
				break;
			}
		}

		if (currentIndex < 0)
		{
			return null;
		}

		int checkIndex = currentIndex;
		int remaining = count;
		while (remaining-- > 0)
		{
			// Example with 5 entries and current index 0 going back: indices 4, 3, 2, 1, then 0
			// again.
			checkIndex = (checkIndex + (forward ? 1 : -1));
			if (checkIndex < 0)
			{
				checkIndex = count - 1;
			}
			else if (checkIndex >= count)
			{
				checkIndex = 0;
			}

			int templateID = sortedList[checkIndex];
			HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(templateID);
			if (heroStruct == null || heroStruct.RankID <= 0)
			{
				continue;
			}

			ReceiveDataServantInPlayerProperty previewServantProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(templateID);
			if (previewServantProperty == null)
			{
				continue;
			}

			EquipSlot = 0;
			// The scan is fixed at eight entries and EquipSlot is one-based: a first item at index
			// 2 gives slot 3.
			for (int I = 0; I < 8; ++I)
			{
				if (previewServantProperty.HeroEquipList[I].EquipID.Value > 0)
				{
					EquipSlot = I + 1;
					break;
				}
			}

			if (EquipSlot >= 1 && EquipSlot <= 8)
			{
				return previewServantProperty;
			}
		}

		return null;
	}

	private void SwitchToAdjacentServant(bool forward)
	{
		int slot = 0;
		ReceiveDataServantInPlayerProperty previewServantProperty = this.FindAdjacentServantWithEquips(this.servantInPlayerProperty, forward, out slot);
		// Nothing changes when no hero qualified or the walk came back to the current one.
		if (previewServantProperty == this.servantInPlayerProperty || previewServantProperty == null || slot <= 0)
		{
			return;
		}

		// The servant window moves to the found hero first; this panel then reloads with the found
		// slot.
		AllWndInstance.Instance.UIServantWndInstance.SetData((int)previewServantProperty.TemplateID);
		this.SetData(previewServantProperty, slot);
	}

	public void _PreServantBtnOnClick(GameObject go = null)
	{
		SwitchToAdjacentServant(false);
	}

	public void _NextServantBtnOnClick(GameObject go = null)
	{
		SwitchToAdjacentServant(true);
	}
	//显示装备的状态
	private EQUIP_SHOW_STATE ShowState
	{
		get{
			return _showState;
		}
		set
		{
			// Each tab shows one of the four switchable sub-panels and hides the other three; None
			// only stores the value. The info panel is never toggled here.
			if (value == EQUIP_SHOW_STATE.None) 
			{
			}else if(value == EQUIP_SHOW_STATE.EQUIP_RANKUP)
			{
				equipRankUpPanelComponent.SetShow(true);
				equipStarUpPanelComponent.SetShow(false);
				equipStrengPanelComponent.SetShow(false);
				equipSuitPanelComponent.SetShow(false);
			}else if(value == EQUIP_SHOW_STATE.EQUIP_STARUP)
			{
				equipStarUpPanelComponent.SetShow(true);
				equipRankUpPanelComponent.SetShow(false);
				equipStrengPanelComponent.SetShow(false);
				equipSuitPanelComponent.SetShow(false);
			}else if(value == EQUIP_SHOW_STATE.EQUIP_STRENG)
			{
				equipStrengPanelComponent.SetShow(true);
				equipStarUpPanelComponent.SetShow(false);
				equipRankUpPanelComponent.SetShow(false);
				equipSuitPanelComponent.SetShow(false);
			}else if(value == EQUIP_SHOW_STATE.EQUIP_SUIT)
			{
				equipSuitPanelComponent.SetShow(true);
				equipStarUpPanelComponent.SetShow(false);
				equipRankUpPanelComponent.SetShow(false);
				equipStrengPanelComponent.SetShow(false);
			}
			_showState = value;
		}
	}
	private EQUIP_SHOW_STATE _showState;
	private UISprite ExChageUpIcon;
	private UISprite RankUpIcon;
	private UISprite StarUpIcon;
	private UISprite StrengeUpIcon;
	
	/// <summary>
	/// Looks up the four hint sprites once, then sets all of them before its single yield, so the
	/// work happens as soon as the coroutine starts. The exchange arrow takes one sprite name when
	/// the servant window reports a better item for this slot, another when the recommend window
	/// has a suggestion for the hero, slot and item rank, and is hidden otherwise. Strengthen, rank
	/// up and star up icons follow their check calls on the selected item.
	/// </summary>
	IEnumerator UpDateOpPoint()
	{
		//道具替换
		if (ExChageUpIcon == null) 
			ExChageUpIcon = transform.Find("AnchorCenter/ExChangeBtn/UpIcon").GetComponent<UISprite>();
		//升星
		if (StarUpIcon == null) 
			StarUpIcon = transform.Find("AnchorCenter/TabContainer/StarUpIcon").GetComponent<UISprite>();
		//进阶
		if (RankUpIcon == null) 
			RankUpIcon = transform.Find("AnchorCenter/TabContainer/RankUpIcon").GetComponent<UISprite>();
		//强化
		if (StrengeUpIcon == null) 
			StrengeUpIcon = transform.Find("AnchorCenter/TabContainer/StrengeUpIcon").GetComponent<UISprite>();
		
		// This call gets equipSlot - 1, a zero-based slot, while HasRecommondEquip below gets the
		// one-based slot.
		if (AllWndInstance.Instance.UIServantWndInstance.ServantHasBetterEquip (servantInPlayerProperty, equipSlot - 1)) 
		{
			ExChageUpIcon.gameObject.SetActive(true);
			ExChageUpIcon.spriteName = "LvSeJianTou";
		}else{
			//道具推荐
			if (AllWndInstance.Instance.UIServantEquipRecommendInstance.HasRecommondEquip(servantInPlayerProperty.TemplateID.Value,equipSlot,equipStruct.EquipRankValue))
			{
				ExChageUpIcon.gameObject.SetActive(true);
				ExChageUpIcon.spriteName = "LanSeJianTou";
			}else{
				ExChageUpIcon.gameObject.SetActive(false);
			}
		}
        int tipType = 0;
        if (AllWndInstance.Instance.UIServantWndInstance.CheckEquipStreng(receiveDataEquipProperty, ref tipType, false))
		{
			StrengeUpIcon.gameObject.SetActive(true);
		}else{
			StrengeUpIcon.gameObject.SetActive(false);
		}
		
		if (AllWndInstance.Instance.UIServantEquipMainInstance.CheckEquipRankUp(receiveDataEquipProperty,false,true))
		{
			RankUpIcon.gameObject.SetActive(true);
		}else{
			RankUpIcon.gameObject.SetActive(false);
		}
		
		if (AllWndInstance.Instance.UIServantEquipMainInstance.CheckEquipStarUp(receiveDataEquipProperty,false))
		{
			StarUpIcon.gameObject.SetActive(true);
		}else{
			StarUpIcon.gameObject.SetActive(false);
		}
		yield return null;
	}



}
