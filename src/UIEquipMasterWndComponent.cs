/*
 * Runs the equipment master panel. Three tabs (strengthen, upgrade, star) set ShowState, whose
 * setter redraws the whole panel through initView. initView works out the hero's reached master
 * tier for the active tab from the lowest matching level across all slots, gives the next tier to
 * every slot tile for its progress bar, and rebuilds the attribute grid comparing current and next
 * tier values. Hero data is read from the master window instance, so it must be set before
 * initView runs. Tile clicks come back into jumpToEquip, which opens the equip main window on a
 * suitable tab or, for an empty slot, the recommend window.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipMasterWndComponent : BaseWinPanel
{
	private GameObject _closeBtn;
	private UITabContainerComponent tabContainerComponent;
	/// <summary>
	/// All slot tiles under EquipContainer, inactive ones included, each initialised with this
	/// panel as owner.
	/// </summary>
	private UIEquipMasterEquipComponent[] itemList;
	private UIGrid AttrItemGrid;
	private GameObject AttItemPrefab;
	private UILabel TipLabel;
	/// <summary>
	/// Guards AddReference so widget lookup, tile init and tab creation happen only once.
	/// </summary>
	private bool isInit;
	public override void Show ()
	{
		base.Show ();
	}

	public override void Hide ()
	{
		base.Hide ();
	}
	/// <summary>
	/// Active tab; written through ShowState so that every change also redraws the panel.
	/// </summary>
	private UIEquipMasterWnd.EQUIP_MASTER_STATE _showState;
	public override void AddReference ()
	{
		if (isInit) {
			return;
		}
		isInit = true;
		base.AddReference();
		this._closeBtn = this.transform.Find ("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
		this.itemList = this.transform.Find ("AnchorCenter/EquipContainer").GetComponentsInChildren<UIEquipMasterEquipComponent> (true);
		for (int i = 0; i < this.itemList.Length; i++) {
			this.itemList[i].init(this);
		}
		this.AttrItemGrid = this.transform.Find ("AnchorCenter/Panel/AttrItemGrid").GetComponent<UIGrid> ();
		this.AttItemPrefab = this.transform.Find ("AnchorCenter/Panel/AttItemPrefab").gameObject;
		this.TipLabel = this.transform.Find ("AnchorCenter/TipLabel").GetComponent<UILabel> ();
		this.initTabContainer ();
	}
	
	public override void AddEventListener ()
	{
		base.AddEventListener ();
		this.addPropertyListener ();
		UIEventListener.Get (this._closeBtn).onClick = new UIEventListener.VoidDelegate (this._CloseBtnOnClick);
	}
	
	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
		this.removePropertyListener ();
	}
	
	private void addPropertyListener ()
	{
		// Clears first so a repeated AddEventListener does not register the same listeners twice.
		this.removePropertyListener ();
	}
	
	private void removePropertyListener ()
	{
	}
	
	/// <summary>
	/// Returns the EquipMasterStruct ID of the tier reached in the active tab. The first loop takes
	/// the lowest relevant level over all slots, and any empty slot forces that minimum to 0. The
	/// second loop walks the tier table in order and stops at the first tier of this tab's type
	/// whose NeedValule is above the minimum, returning its ID minus one. Example: minimum strength
	/// 7, first unmet STRENG tier has ID 5 and NeedValule 8, so the result is 4.
	/// </summary>
	private int CalculateMasterLevel ()
	{
		ReceiveDataServantEquipList receiveDataServantEquipList = AllWndInstance.Instance.UIEquipMasterWndInstance.servantInPlayerProperty.HeroEquipList;
		int masterLevel = 0;
		// Starts at int.MaxValue so the first equipped slot's level replaces it.
		int LevelMin = int.MaxValue;
		for (int i = 0; i < ReceiveDataServantEquipList.Count; i++) {
			ReceiveDataServantEquip receiveDataServantEquip = receiveDataServantEquipList [i];
			if (receiveDataServantEquip.EquipID > 0) {
				ReceiveDataEquipProperty receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById ((uint)receiveDataServantEquip.EquipID);
				int Level =0;
				if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR){
					Level = receiveDataEquipProperty.StarLevel.Value;
				}else if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
					Level = receiveDataEquipProperty.StrengthLevel.Value;
				}else if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
					Level = receiveDataEquipProperty.UpgradeLevel.Value;
				}
				if (LevelMin > Level) {
					LevelMin = Level;
				}
			} else {
				// An empty slot means the set is incomplete, so every tier is measured from level
				// 0 and the scan stops here.
				LevelMin = 0;
				break;
			}
		}
		bool isFinish = true;
		for (int i=0;i<ViSealedDB<EquipMasterStruct>.Datas.Count;i++){
			EquipMasterStruct data = ViSealedDB<EquipMasterStruct>.Datas[i];
			if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR){
				if(data.MasterType == EquipMasterType.STAR && LevelMin < data.NeedValule){
					masterLevel = data.ID - 1;
					isFinish = false;
					break;
				}
			}else if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
				if(data.MasterType == EquipMasterType.STRENG && LevelMin < data.NeedValule){
					masterLevel = data.ID - 1;
					isFinish = false;
					break;
				}
			}
			if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
				if(data.MasterType == EquipMasterType.UPGRADE && LevelMin < data.NeedValule){
					masterLevel = data.ID - 1;
					isFinish = false;
					break;
				}
			}
		}
		// Reached only when no tier of this type is unmet: the largest ID of that type becomes the
		// result, so a fully met table shows its top tier.
		if (isFinish) {
			for (int i = 0; i < ViSealedDB<EquipMasterStruct>.Datas.Count; i++) {
				EquipMasterStruct data = ViSealedDB<EquipMasterStruct>.Datas [i];
				if (ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
					if (data.MasterType == EquipMasterType.STAR && data.ID > masterLevel) {
						masterLevel = data.ID;
					}
				} else if (ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
					if (data.MasterType == EquipMasterType.STRENG && data.ID > masterLevel) {
						masterLevel = data.ID;
					}
				} else if (ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
					if (data.MasterType == EquipMasterType.UPGRADE && data.ID > masterLevel) {
						masterLevel = data.ID;
					}
				}
			}
		}
		return masterLevel;
	}
	
	public void initView()
	{
		if (ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
			TipLabel.text = _GetTextName(1493);
		} else if (ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
			TipLabel.text = _GetTextName(1492);
		} else if (ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
			TipLabel.text = _GetTextName(1488);
		}
		// A missing next tier is recognised by its ID reading 0; at the top tier the current
		// record is reused, so tiles and rows compare the tier with itself.
		EquipMasterStruct equipMaster = ViSealedDB<EquipMasterStruct>.Data(CalculateMasterLevel());
		EquipMasterStruct NextEquipMaster = ViSealedDB<EquipMasterStruct>.Data(equipMaster.ID + 1);
		if (NextEquipMaster.ID == 0) {
			NextEquipMaster = equipMaster;
		}
		// Star IDs of 1000 or more and upgrade IDs of 2000 or more are shown with that amount
		// removed; star tier ID 1003 is shown as Lv3.
		int ShowLevel = equipMaster.ID;
		if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR
		   && ShowLevel >= 1000){
			ShowLevel -= 1000;
		}else if(ShowState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE
		   && ShowLevel>= 2000){
			ShowLevel -= 2000;
		}
		for (int i = 0; i < this.itemList.Length; i++) {
			// Every tile receives the next tier, not the reached one, so its bar shows progress
			// toward the next step.
			this.itemList[i].SetData(AllWndInstance.Instance.UIEquipMasterWndInstance.servantInPlayerProperty,NextEquipMaster,ShowState);
		}
		int count = AttrItemGrid.transform.childCount;
		// Old rows are destroyed from the last child back to the first before rebuilding; the
		// first new row is the tier level line.
		for (int i = AttrItemGrid.transform.childCount - 1; i > -1; i--) {
			GameObject TempPrefab = AttrItemGrid.transform.GetChild (i).gameObject;
			NGUITools.Destroy(TempPrefab);
		}
		GameObject temp = NGUITools.AddChild(this.AttrItemGrid.gameObject, this.AttItemPrefab);
		temp.SetActive(true);
		UILabel NameLabel = temp.transform.Find("NameLabel").GetComponent<UILabel>();
		NameLabel.text = _GetTextName(1487);
		UILabel CurrentLabel = temp.transform.Find ("CurrentLabel").GetComponent<UILabel>();
		CurrentLabel.text = string.Format("Lv{0}", ShowLevel);
		UILabel LevelUpLabel = temp.transform.Find ("LevelUpLabel").GetComponent<UILabel>();
		// When current and next are the same record there is no higher tier, so a fixed text
		// replaces the next level.
		if(equipMaster.ID == NextEquipMaster.ID){
			LevelUpLabel.text =  _GetTextName(1503);
		}else{
			LevelUpLabel.text = string.Format("Lv{0}", ShowLevel + 1);
		}
		// Each current property is paired with the next tier's entry at the same index, so the
		// next tier's list must be at least as long. Entries with PropertyID 0 or less get no row.
		for (int j = 0; j < equipMaster.MaterPropertyNodeList.Length; j++) {
			int PropertyID = equipMaster.MaterPropertyNodeList [j].PropertyID.Value;
			int PropertyValue = equipMaster.MaterPropertyNodeList [j].PropertyValue;
			int PropertyValueUp = NextEquipMaster.MaterPropertyNodeList [j].PropertyValue;
			if (PropertyID > 0) {
				temp = NGUITools.AddChild (this.AttrItemGrid.gameObject, this.AttItemPrefab);
				temp.SetActive (true);
				NameLabel = temp.transform.Find ("NameLabel").GetComponent<UILabel> ();
                NameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(PropertyID);
				CurrentLabel = temp.transform.Find ("CurrentLabel").GetComponent<UILabel> ();
                CurrentLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(PropertyID, PropertyValue);
				LevelUpLabel = temp.transform.Find ("LevelUpLabel").GetComponent<UILabel> ();
                LevelUpLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(PropertyID, PropertyValueUp);
			}
		}
		// Reposition lays out the newly added rows right away; repositionNow also flags the grid
		// for another layout pass.
		AttrItemGrid.repositionNow = true;
		AttrItemGrid.Reposition ();
	}
	
	
	private void initTabContainer ()
	{
		// Tabs are built once; the container component is added to the TabContainer node at
		// runtime.
		if (this.tabContainerComponent != null) {
			return;
		}
		GameObject tabContainer = this.transform.Find ("AnchorCenter/TabContainer").gameObject;
		this.tabContainerComponent = tabContainer.AddComponent<UITabContainerComponent> ();
		this.tabContainerComponent.init (new UIDelegate.Dele<UITabContainerComponent, UITabContainerComponent.TabDataStruct> (this._TabOnClick));
		List<UIEquipMasterWnd.EQUIP_MASTER_STATE> stateTabs = new List<UIEquipMasterWnd.EQUIP_MASTER_STATE> ();
		stateTabs.Add (UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE);
		stateTabs.Add(UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE);
		stateTabs.Add (UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR);
		List<UITabContainerComponent.TabDataStruct> tabDatas = new List<UITabContainerComponent.TabDataStruct> ();
		for (int i = 0; i<stateTabs.Count; i++) {
			UITabContainerComponent.TabDataStruct tabDataEntity = new UITabContainerComponent.TabDataStruct ();
			tabDataEntity.SortIndex = i;
			// TabIndex carries the state's enum value so _TabOnClick can cast it straight back;
			// SortIndex keeps this list's order, strengthen first.
			tabDataEntity.TabIndex = (int)(stateTabs [i]);
			tabDataEntity.TabName	= TabName (stateTabs [i]);
			tabDatas.Add (tabDataEntity);
		}
		// Strengthen is the tab selected at first.
		this.tabContainerComponent.SetData (tabDatas, (int)(stateTabs [0]), true);
	}
	
	private string TabName (UIEquipMasterWnd.EQUIP_MASTER_STATE tabState)
	{
		if (tabState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
			return _GetTextName(1490);
		}
		if (tabState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
			return _GetTextName(1491);
		}
		if (tabState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
			return _GetTextName(1489);
		}
		return string.Empty;
	}
	
	private void _TabOnClick (UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
	{
		UIEquipMasterWnd.EQUIP_MASTER_STATE position = (UIEquipMasterWnd.EQUIP_MASTER_STATE)data.TabIndex;
		if (position == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
		} else if (position == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
		}
		// The tab highlight is updated first; assigning ShowState then redraws the panel for that
		// tab.
		Component.UpdateTabSelectView (data);
		this.ShowState = (UIEquipMasterWnd.EQUIP_MASTER_STATE)data.TabIndex;
	}
	
	private UIEquipMasterWnd.EQUIP_MASTER_STATE ShowState {
		get {
			return _showState;
		}
		set {
			if (value == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
			} else if (value == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
			}
			// The new state is stored before initView because both CalculateMasterLevel and
			// initView read ShowState.
			this._showState = value;	
			this.initView();
		}
	}
	
	private void _CloseBtnOnClick (GameObject go)
	{
		// Closing asks the parent of this panel's controller to step back, then plays a UI sound.
		this._GetController ().GetParent ().Back ();
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24],150);
	}
	
	/// <summary>
	/// For an equipped slot, picks the equip main window's starting tab: strengthen by default,
	/// rank up or star up only when that function is open and the item's rank reaches the
	/// configured limit. It then loads that window with the hero and slot, switches to it and hides
	/// the servant window. For an empty slot it switches to the recommend window and loads it with
	/// the hero and slot.
	/// </summary>
	public void jumpToEquip (ReceiveDataEquipProperty receiveDataEquipProperty, int equipSlot, UIEquipMasterWnd.EQUIP_MASTER_STATE showState)
	{
		if (receiveDataEquipProperty != null) {
			AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState = UIServantEquipMainWndComponent.EQUIP_SHOW_STATE.EQUIP_STRENG;
			if(showState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
				if(AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_UPGRADE,true)){
					EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data((int)receiveDataEquipProperty.TemplateID.Value);
					if (equipStruct.EquipRankValue >= ConstValue.EquipRankRankLimit.Value) {
						AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState = UIServantEquipMainWndComponent.EQUIP_SHOW_STATE.EQUIP_RANKUP;
					}
				}
			} else if (showState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
				if(AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_STAR,true)){
					EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data((int)receiveDataEquipProperty.TemplateID.Value);
					if (equipStruct.EquipRankValue >= ConstValue.EquipStarRankLimit.Value) {
						AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState = UIServantEquipMainWndComponent.EQUIP_SHOW_STATE.EQUIP_STARUP;
					}
				}
			}
			// defaultShowState has to be set before this point, since the equip main panel reads
			// it when it first builds its tabs and then resets it.
			AllWndInstance.Instance.UIServantEquipMainInstance.SetData(AllWndInstance.Instance.UIEquipMasterWndInstance.servantInPlayerProperty,equipSlot);
			AllWndInstance.Instance.UIEquipMasterWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_MAIN);
			AllWndInstance.Instance.UIServantWndInstance.Hide();
		} else {
			AllWndInstance.Instance.UIEquipMasterWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND);
			AllWndInstance.Instance.UIServantEquipRecommendInstance.SetData(AllWndInstance.Instance.UIEquipMasterWndInstance.servantInPlayerProperty, equipSlot);
		}
	}
}
