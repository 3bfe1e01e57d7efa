/*
 * A draggable hero cell in the formation grid. initData binds it to a slot, a template id and the
 * managing UIFormationComponent. It then places a 3D avatar under it, taken from the formation
 * window's ServantGameObjects cache, or loaded asynchronously and then stored in that cache.
 * Dragging pushes the children forward in z. On release the drop surface is resolved to a cell,
 * and the manager's ChangeFormationPos decides whether the move stands; otherwise the item snaps
 * back. Clicking the cell asks the manager to empty this slot.
 */
using System;
using UnityEngine;
public class FormationDragDropComponent : UIDragDropItem {

	private UIFormationComponent _cellManager;
	public int _pos;
	public uint roleId;
	private HeroStruct heroStruct;
	private ServantInPlayerProperty servantInPlayerProperty;
	public GameObject avatarObj;
	private uint asynLoadAvatarID = 0;
	protected override void OnDragStart ()
	{
		base.OnDragStart();
		// Children move to z -1000 while dragging and back to -200 on release, the same z the
		// avatar gets in addServantAvatar.
		for(int i=0;i<transform.childCount;i++){
			Transform _label = gameObject.transform.GetChild(i);
			_label.localPosition = new Vector3(_label.localPosition.x, _label.localPosition.y, -1000);
		}
	}
	protected override void OnDragDropRelease (GameObject surface)
	{
		base.OnDragDropRelease (surface);

		for(int i=0;i<transform.childCount;i++){
			Transform _label = gameObject.transform.GetChild(i);
			_label.localPosition = new Vector3(_label.localPosition.x, _label.localPosition.y, -200);
		}

		GameObject drag = null;
		// A surface tagged FormationCell is the cell itself; for a surface named FormationCell,
		// its parent is the cell.
		if(surface.tag == "FormationCell"){
			drag = surface;
		}else if(surface.name == "FormationCell"){
			drag = surface.transform.parent.gameObject;
		}
		// Dropping onto its own parent cell counts as no move and snaps back.
		if(drag != null && drag != transform.parent.gameObject){
			// The cell name is split at the first underscore and the rest is parsed as the slot,
			// so a name like X_3 gives 3. A name without '_' fails on token[1].
			var token = drag.name.Split(new char[]{'_'},2);
			int pos = int.Parse(token[1]);
			if(!this._cellManager.ChangeFormationPos(this,pos)){
				this.transform.localPosition = Vector3.zero;
			}
		}else{
			this.transform.localPosition = Vector3.zero;
		}
	
	}
	public void initData(uint id, UIFormationComponent manager, int pos){
		this._pos = pos;
		this._cellManager = manager;
		this.roleId = id;
		UIEventListener.Get (this.gameObject).onClick = this.OnCellClick;
		this.heroStruct = ViSealedDB<HeroStruct>.Data (this.roleId);

		// If several servants match, the last one wins. If none matches, the field keeps its
		// previous value.
		foreach(var data in Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array){
			if(data.Property.TemplateID == this.roleId){
				servantInPlayerProperty = (ServantInPlayerProperty)data.Property;
			}
		}

		// Cancels any load still pending from an earlier initData.
		RemoveEventListener ();
		if(AllWndInstance.Instance.FormationWndInstance.ServantGameObjects.ContainsKey(heroStruct.PrefabName) &&
		   AllWndInstance.Instance.FormationWndInstance.ServantGameObjects[heroStruct.PrefabName] != null){
			// The cached instance itself is reparented under this cell, so the cache entry and
			// avatarObj are the same object.
			addServantAvatar(AllWndInstance.Instance.FormationWndInstance.ServantGameObjects[heroStruct.PrefabName]);
			if(avatarObj != null){
				Animator ani = avatarObj.GetComponent<Animator>();
				ani.Play("Show");
			}
		}else{
			asynLoadAvatarID = ResourceModule.AsynLoadGameObject(this.heroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted); 	
		}

	}
	public void RemoveEventListener(){
		if(asynLoadAvatarID > 0){
			ResourceModule.CancleAsynLoad(asynLoadAvatarID);
		}
	}
	void OnDestroy(){
		if(asynLoadAvatarID > 0){
			ResourceModule.CancleAsynLoad(asynLoadAvatarID);
		}
	}
	private void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID){
		// Cleared first so OnDestroy does not cancel a load that has already finished.
		this.asynLoadAvatarID = 0;
		try{
			// Stored in the shared cache under the asset name, so a later initData for the same
			// prefab reuses it.
			AllWndInstance.Instance.FormationWndInstance.ServantGameObjects[_assetName] = _instance;
			this.addServantAvatar(_instance);
		}catch(Exception e){
			Debug.Log("formation OnAsynLoadCompleted:::::::error" + e.Message);
		}
		if(avatarObj != null){
			Animator ani = avatarObj.GetComponent<Animator>();
			ani.Play("Show");
		}
	}
	public void addServantAvatar(GameObject _instance) {
		avatarObj = _instance;
		float scale = heroStruct.Scale;
		if (avatarObj) {		
			avatarObj.SetActive(true);
			avatarObj.transform.parent = this.transform;
			avatarObj.transform.localPosition = new Vector3(-2, 14,-200);
			avatarObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
			float multipleParam = 0.8f;
			// Slot 0 uses the full size and other slots use 0.8. A hero Scale of 1 gives 1.8 in
			// slot 0 and 1.44 elsewhere.
			if (this._pos == 0) {
				multipleParam = 1f;
			}
			avatarObj.transform.localScale = 1.8f * Vector3.one * scale*multipleParam;
			// The root and every skinned mesh child, inactive ones included, move onto the NGUI
			// layer.
			avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
			SkinnedMeshRenderer[] skinnedMeshRendererArray = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach(SkinnedMeshRenderer skinned in skinnedMeshRendererArray){
				skinned.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
			}
			WeaponEffectController.CheckWeaponSuiteEffect(avatarObj, this.heroStruct, PropertyExtend.ConverMagicStarRank(servantInPlayerProperty), PropertyExtend.GetSuiteRank(servantInPlayerProperty), true);
		}
	}
	private void OnCellClick(GameObject go){
		_cellManager.LeaveFormation(this._pos);
		_cellManager.CheckBattleBtnLabel();
	}
}
