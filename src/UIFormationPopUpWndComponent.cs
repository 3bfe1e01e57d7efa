/*
 * A pop-up list of the player's servants, used to pick a formation. SetData stores the space id,
 * the shared formation dictionary (slot to template id) and the slot being edited, and resolves
 * the space's servant queue type. It then builds the list, the rows and the filter tabs, in that
 * order. Rows are sorted by fight power with the edited slot's hero first, and the tabs filter
 * them by special type. EnterFormation and LeaveFormation change the dictionary in place and
 * refresh the rows and the tower entrance formation view. Closing saves the dictionary and steps
 * the parent controller back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Game;

public class UIFormationPopUpWndComponent:BaseWinPanel {
	private List<UIFormationPopUpItemComponent> FormationComponents = new List<UIFormationPopUpItemComponent>();
	private GameObject _backBtn;
	private UIScrollView ScrollView;
	private UIGrid Grid;
	private GameObject ItemPrefab;
	public int spaceId;
	public Dictionary<int,int> formationDic;
	private List<ReceiveDataServantInPlayerProperty> ServantList = new List<ReceiveDataServantInPlayerProperty>();
	private int pos;
	private UITabContainerComponent tabContainerComponent;
	private SpaceServantStruct spaceServantStruct;
	public override void Show ()
	{
		this.transform.localPosition = new Vector3(0,0,-1000);
		base.Show();
	}

	public override void Hide ()
	{
		base.Hide();
	}

	public override void AddReference ()
	{
		base.AddReference ();
		this._backBtn = this.transform.Find ("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
		this.ScrollView = this.transform.Find ("AnchorCenter/ScrollView").GetComponent<UIScrollView> ();
		this.Grid = this.transform.Find ("AnchorCenter/ScrollView/UIGrid").GetComponent<UIGrid> ();
		this.ItemPrefab = this.transform.Find ("AnchorCenter/ScrollView/ItemPrefab").gameObject;
	}

	public override void AddEventListener ()
	{
		base.AddEventListener ();
		UIEventListener.Get (this._backBtn).onClick = _BackBtnOnClick;
	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}
	public void SetData(int spaceId,Dictionary<int,int> formationDic, int pos){
		// formationDic is kept by reference, so edits here change the caller's dictionary.
		this.pos = pos; this.spaceId = spaceId; this.formationDic = formationDic;
		var serveantQueueType = ViSealedDB<SpaceStruct>.Data(this.spaceId).ServantQueueType.Value;
		this.spaceServantStruct = ViSealedDB<SpaceServantStruct>.Data(serveantQueueType);
		this.initFormationData();
		this.initFormationView ();
		this.initTabContainer ();
	}
	private void initFormationData(){
		this.ServantList.Clear ();
		foreach(var data in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array){
			// Servants without a hero record are left out.
			HeroStruct _heroStruct = ViSealedDB<HeroStruct>.GetData(data.Property.TemplateID.Value);
			if(_heroStruct == null){
				continue;
			}
			this.ServantList.Add(data.Property);
		}
		// The comparer reads formationDic and pos, so both are set before sorting.
		this.ServantList.Sort (SortItemShow);
	}
	private int SortItemShow(ReceiveDataServantInPlayerProperty a,ReceiveDataServantInPlayerProperty b){
		int currentHerTemplateId = 0;
		if(this.formationDic.ContainsKey(this.pos)){
			currentHerTemplateId = this.formationDic[this.pos];
		}
		// Adding 10000000 puts the edited slot's hero first. Powers of 5000 (in the slot) and
		// 90000 compare as 10005000 against 90000. A higher value returns -1, which gives
		// descending order.
		int aFightPower = a.FightPower.Value + (a.TemplateID.Value == currentHerTemplateId ? 10000000:0);
		int bFightPower = b.FightPower.Value + (b.TemplateID.Value == currentHerTemplateId ? 10000000:0);
		if(aFightPower > bFightPower){
			return -1;
		}else if(aFightPower < bFightPower){
			return 1;
		}else{
			return 0;
		}
	}
	private void initFormationView (){
		for(int i = 0;i< this.ServantList.Count;i++){
			var serveantData = this.ServantList[i];
			var _heroStruct = ViSealedDB<HeroStruct>.GetData(serveantData.TemplateID.Value);
			if(_heroStruct == null){
				continue;
			}
			// Each row is cloned from ItemPrefab and named by hero id; init runs only when the
			// clone lacks the component. Rows are added to any already present in the grid and in
			// FormationComponents.
			var _go = NGUITools.AddChild(this.Grid.gameObject, ItemPrefab);
			_go.SetActive(true);
			_go.name = _heroStruct.ID.ToString();
			var popUpItem = _go.GetComponent<UIFormationPopUpItemComponent>();
		
			if(popUpItem == null){
				popUpItem = _go.AddComponent<UIFormationPopUpItemComponent>();
				popUpItem.init();
			}
			
			popUpItem.setData(serveantData,this.pos,this.spaceServantStruct);
			this.FormationComponents.Add(popUpItem);
		}
		this.Grid.repositionNow = true;
		this.Grid.Reposition ();
	}
	public void UpDateHeadView(UITabContainerComponent.TabDataStruct tabData){
		for(int i = 0;i< this.FormationComponents.Count;i++){
			var item = this.FormationComponents[i];
			HeroStruct _heroStruct = ViSealedDB<HeroStruct>.Data(item.receiveDataServantInPlayerProperty.TemplateID.Value);
			// The All tab shows every row. Other tabs compare HeroSpecialType with the tab index,
			// so tab indices must match the special type values.
			if(tabData.TabIndex == (int)UIFormationWnd.HeroSpecialType.All){
				item.gameObject.SetActive(true);
			}else{
				item.gameObject.SetActive(_heroStruct.HeroSpecialType == tabData.TabIndex);
			}
		}
		this.Grid.Reposition ();
		this.Grid.repositionNow = true;
		this.ScrollView.ResetPosition ();
	}
	public void initTabContainer(){
		List<UIFormationWnd.HeroSpecialType> heroSpecialTypeList = new List<UIFormationWnd.HeroSpecialType> ();
		heroSpecialTypeList.Add (UIFormationWnd.HeroSpecialType.All);
		heroSpecialTypeList.Add (UIFormationWnd.HeroSpecialType.SpecialType1);
		heroSpecialTypeList.Add (UIFormationWnd.HeroSpecialType.SpecialType2);
		heroSpecialTypeList.Add (UIFormationWnd.HeroSpecialType.SpecialType3);
		var tabStructs = new List<UITabContainerComponent.TabDataStruct>();
		for(int i = 0;i < heroSpecialTypeList.Count;i++){
			var tabData = new UITabContainerComponent.TabDataStruct();
			tabData.SortIndex = i;
			tabData.TabIndex = (int)heroSpecialTypeList[i];
			// Tab label text ids are 1389 plus the tab index.
			tabData.TabName = this._GetTextName(1389 + tabData.TabIndex);
			tabStructs.Add(tabData);
		}
		var _go = this.transform.Find ("AnchorCenter/TabContainer");
		// A new UITabContainerComponent is added each time this runs.
		this.tabContainerComponent = _go.gameObject.AddComponent<UITabContainerComponent>();
		this.tabContainerComponent.init(this._TabOnClick);
		// Starts on the first entry, All.
		this.tabContainerComponent.SetData (tabStructs, (int)heroSpecialTypeList [0], true);
	}
	private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data){
		Component.UpdateTabSelectView (data);
		this.UpDateHeadView (data);
	}
	private void _BackBtnOnClick (GameObject go = null){
		var serveantQueueType = ViSealedDB<SpaceStruct>.Data(this.spaceId).ServantQueueType.Value;
		// The queue type is looked up again from spaceId, and the formation is saved before the
		// window closes.
		BattleFormationManager.Instance.SaveBattleFormation (serveantQueueType, this.formationDic, false);
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24],150,1.0f);
		this._ClientClose ();
		this._GetController().GetParent().Back();
	}
	public bool LeaveFormation(int servantTemplateId){
		// Removes the first slot holding that template and returns at once, so the foreach never
		// continues over the changed dictionary. The result is true whether or not a slot was
		// found.
		foreach(var kv in this.formationDic){
			if(kv.Value == servantTemplateId){
				this.formationDic.Remove(kv.Key);
				this.updateFormationView();
				return true;
			}
		}
		return true;
	}
	public bool EnterFormation(ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty){
		var serveantQueueType = ViSealedDB<SpaceStruct>.Data(this.spaceId).ServantQueueType.Value;

		// The manager's check runs first; if it fails, false is returned and the dictionary is
		// unchanged.
		if(!BattleFormationManager.Instance.CheckEnterFormation (receiveDataServantInPlayerProperty,serveantQueueType,this.formationDic,-1,true)){
			return false;
		}
		int pos = -1;
		// Only the first of slots 0–5 that is missing or 0 is tried. It is used if the player's
		// level reaches its unlock level from CraftPosUnLockList; otherwise pos stays -1 and the
		// notice is shown. With slots 0–2 filled and slot 3 still locked, the result is -1 even if
		// slot 4 is open.
		for(int i=0;i<6;i++){
			if(!this.formationDic.ContainsKey(i) || this.formationDic[i] == 0){
				var openLvl = ConstValue.CraftPosUnLockList.Value[i];
				if(Player.LocalPlayer.Property.Level.Value >= openLvl){
					pos = i;
				}
				break;
			}
		}
		if(pos == -1){
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			var content =  this._GetTextName(102290);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("",content);
			return false;
		}
		this.formationDic[pos] = (int)receiveDataServantInPlayerProperty.TemplateID.Value;
		this.updateFormationView();
		return true;
	}

	private void updateFormationView(){
		// Every row is refreshed against the changed dictionary before the tower entrance view
		// updates.
		for(int i = 0; i < this.FormationComponents.Count; i++){
			var item = this.FormationComponents[i];
			item.UpdateView();
		}
		AllWndInstance.Instance.TowerEntranceWndInstance.Comp.UpdateFormationView();
	}

}
