/*
 * Drives one equipment slot tile in the master panel. init caches the child widgets and wires the
 * click, and must run first. SetData picks the hero's item in this slot, looks up its property,
 * and ends in initView. initView draws either the item head and coloured name or an empty-slot
 * text, then a progress bar comparing the level for the active tab against the master tier passed
 * in. A click hands the slot's property (possibly null), slot number and tab back to the owning
 * panel, which decides which window to open.
 */
using UnityEngine;

public class UIEquipMasterEquipComponent : MonoBehaviour
{
	/// <summary>
	/// One-based slot number assigned outside this code; SetData reads HeroEquipList at equipSlot -
	/// 1, so slot 1 maps to index 0.
	/// </summary>
	public int equipSlot;
	private GameObject BgItemIcon;
	private UILabel NameLabel;
	private UISlider Slider;
	private UILabel SliderLabel;
	private UICommonItemHeadComponent headComponent;
	private GameObject HeadContainer;
	private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
	private ServantEquip servantEquip;
	private ReceiveDataEquipProperty receiveDataEquipProperty;
	private UIEquipMasterWndComponent WndComponent;
	private EquipMasterStruct equipMasterStruct;
	private UIEquipMasterWnd.EQUIP_MASTER_STATE showState;
	
	public void init(UIEquipMasterWndComponent WndComponent)
	{
		this.WndComponent = WndComponent;
		this.BgItemIcon = this.transform.Find ("BgItemIcon").gameObject;
		this.NameLabel = this.transform.Find ("NameLabel").GetComponent<UILabel> ();
		this.Slider = this.transform.Find ("Slider").GetComponent<UISlider> ();
		this.SliderLabel = this.transform.Find ("Slider/SliderLabel").GetComponent<UILabel> ();
		this.HeadContainer = this.transform.Find ("HeadContainer").gameObject;
		AddEventListener ();
	}
	
	public void SetData(ReceiveDataServantInPlayerProperty property,EquipMasterStruct equipMasterStruct,UIEquipMasterWnd.EQUIP_MASTER_STATE ShowState)
	{
		this.equipMasterStruct = equipMasterStruct;
		showState = ShowState;
		this.servantInPlayerProperty = property;
		ServantEquipList servantEqList = (ServantEquipList)servantInPlayerProperty.HeroEquipList;
		this.servantEquip = (ServantEquip)servantInPlayerProperty.HeroEquipList[equipSlot - 1];
		// An EquipID of 0 or less marks an empty slot; the property is cleared so initView and the
		// click both take the empty-slot path.
		if (this.servantEquip.EquipID > 0) {
			this.receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById ((uint)this.servantEquip.EquipID);
		} else {
			this.receiveDataEquipProperty = null;
		}
		initView();
	}
	
	public void AddEventListener ()
	{
		UIEventListener.Get (gameObject).onClick = _OnItemClick;
	}
	
	public void RemoveEventListener ()
	{
	}
	public void initView()
	{
		// The background placeholder shows only when the slot holds no item.
		this.BgItemIcon.SetActive(this.servantEquip.EquipID == 0);
		this.NameLabel.gameObject.SetActive(false);
		if (this.receiveDataEquipProperty != null) {
			EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data((int)this.receiveDataEquipProperty.TemplateID.Value);
			// The head icon is created once under HeadContainer and reused on every later refresh;
			// only its data and visibility change afterwards.
			if(this.headComponent == null)
			{
				GameObject itemGameObject = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform);
				itemGameObject.SetActive(true);
				itemGameObject.transform.localScale = Vector3.one;
				itemGameObject.transform.localPosition = Vector3.zero;
				this.headComponent = itemGameObject.transform.GetComponent<UICommonItemHeadComponent>();
			}
			this.headComponent.gameObject.SetActive(true);
			this.headComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, this.receiveDataEquipProperty.StarLevel.Value, this.receiveDataEquipProperty.StrengthLevel.Value, false, false, this.receiveDataEquipProperty.UpgradeLevel.Value);
			this.NameLabel.gameObject.SetActive(true);
			this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr, equipStruct.Name);
		} else {
			// Empty slot: the head icon is hidden only if it was ever created, and a localized
			// text replaces the item name.
			if(this.headComponent != null)
			{
				this.headComponent.gameObject.SetActive(false);
			}
			this.NameLabel.gameObject.SetActive(true);
			this.NameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(102140).Name, ViSealedDB<UITextStruct>.Data(102141).Name, ViSealedDB<UITextStruct>.Data(102142).Name);
		}
		// The level matching the active tab is compared with the tier's NeedValule. An empty slot
		// or the None state keeps Value at 0.
		int needValue = this.equipMasterStruct.NeedValule;
		int Value = 0;
		if (this.receiveDataEquipProperty != null) {
			if (this.showState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
				Value = this.receiveDataEquipProperty.StrengthLevel.Value;
			} else if (this.showState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
				Value = this.receiveDataEquipProperty.StarLevel.Value;
			} else if (this.showState == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
				Value = this.receiveDataEquipProperty.UpgradeLevel.Value;
			}
		}
		// The fraction is capped at 1, but the label keeps the raw numbers: strength level 12
		// against NeedValule 10 gives a full bar and reads 12/10.
		float part = Value / (float)needValue;
		if (part > 1f) {
			part = 1f;
		}
		this.Slider.value = part;
		this.SliderLabel.text = string.Format("{0}/{1}", Value, needValue);
	}
	
	private void _OnItemClick (GameObject go)
	{
		// A null property is passed on as is; jumpToEquip uses it to open the recommend window
		// instead of the equip window.
		WndComponent.jumpToEquip (receiveDataEquipProperty, equipSlot,showState);
	}
}
