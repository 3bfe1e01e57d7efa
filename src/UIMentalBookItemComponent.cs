/*
 * Drives one slot of a servant's mental book panel: it shows the slot's state and sends clicks to
 * the matching window. SetData stores the servant property and runs initView. On first use
 * initView calls init to attach the click listener, then resets every indicator and picks one of
 * three displays: locked by player level, empty, or equipped with upgrade arrows. The mentalSlot
 * index is used in the level-limit table, the hero template's book list and the servant's equipped
 * list, so all three need an element at that index. Clicks re-check the same conditions and open
 * the strengthen, switch or item-track window, and isMainItem decides which parent window hosts
 * them.
 */
using UnityEngine;

using System.Collections.Generic;

public class UIMentalBookItemComponent : MonoBehaviour
{
	#region 变量
	/// <summary>
	/// Main items belong to the mental window. They show the rank effect, the level label and the
	/// locked preview, and they open child windows from the mental window rather than the
	/// strengthen window.
	/// </summary>
	[SerializeField] private bool isMainItem;
	/// <summary>
	/// Index shared by ConstValue.MentalBookLevelLimit, the hero's MentalBookPropertyList and the
	/// servant's HeroMentalBookList.
	/// </summary>
	[SerializeField] public int mentalSlot;
	[SerializeField] private UILabel NameLabel;
	[SerializeField] private UILabel LevelLabel;
	[SerializeField] private UILabel AttributeLabel;
	[SerializeField] private UILabel TipLabel;
	[SerializeField] private UISprite LockIcon;
	[SerializeField] private UISprite AddIcon;
	[SerializeField] private UISprite UpIcon;
	[SerializeField] private GameObject HeadContainer;
	[SerializeField] private GameObject MaskSprite;
	
	private ServantInPlayerProperty servantInPlayerProperty;
	/// <summary>
	/// Lets initView attach the listener on first use when init was not called beforehand.
	/// </summary>
	private bool isInit = false;
	private UICommonItemHeadComponent ItemHeadComponent;
	/// <summary>
	/// Spawned rank effect. It is destroyed before any replacement, so each item holds at most one.
	/// </summary>
	private GameObject effectEquip;
	#endregion
	#region 加事件
	public void init()
	{
		AddEventListener();
		isInit = true;
	}
	public void AddEventListener()
	{
		// Assigns the handler rather than adding one, so calling this again does not stack
		// handlers.
		UIEventListener.Get (this.gameObject).onClick = this._OnItemClick;
	}
	public void RemoveEventListener()
	{
	}
	#endregion
	#region 方法
	public void SetData(ServantInPlayerProperty servantInPlayerProperty)
	{
		this.servantInPlayerProperty = servantInPlayerProperty;
		initView();
	}

	void _OnItemClick(GameObject go)
	{
		if(!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MENTAL_BOOK,true))
		{
			return;
		}

		// The slot opens when the player level reaches the slot's limit. With a limit of 40, a
		// level 39 player gets text 563 with 40 filled in.
		bool canOpen = (int)Player.LocalPlayer.Property.Level >= ConstValue.MentalBookLevelLimit.Value[this.mentalSlot];
		if(!canOpen)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(
				string.Empty,
				string.Format(ViSealedDB<UITextStruct>.Data(563).Name, ConstValue.MentalBookLevelLimit.Value[this.mentalSlot])
				);
			return;
		}
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(this.servantInPlayerProperty.TemplateID);
		HeroStruct.MentalBookNode node = heroStruct.MentalBookPropertyList[this.mentalSlot];
		ServantMental servantMental = this.servantInPlayerProperty.HeroMentalBookList[this.mentalSlot];
		// A MentalID above 0 means the slot holds a book.
		if(servantMental.MentalID>0)
		{
			//卡槽已经装备
			ReceiveDataMentalBookProperty equipMentalBookProperty = AllWndInstance.Instance.MentalWndInstance.GetEquipMentalPropertyByID((uint)servantMental.MentalID);
			if(this.isMainItem)
			{
				// A better book in the bag sets the auto-pop flag before the strengthen window is
				// switched to and filled.
				if(AllWndInstance.Instance.MentalWndInstance.HasBetterMental(equipMentalBookProperty))
				{
					AllWndInstance.Instance.MentalStrongWndInstance.needAutoPopExChangeWnd = true;
				}
				AllWndInstance.Instance.MentalWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MENTALSTRONG);
				AllWndInstance.Instance.MentalStrongWndInstance.SetData(equipMentalBookProperty,this.mentalSlot,true);
			}
			else
			{//打开强化物品
				
				// Outside the main panel, the click selects this equipped item in the open
				// strengthen window.
				AllWndInstance.Instance.MentalStrongWndInstance.Comp.OnEquipSelected(this);
			}
		}
		else
		{
			//看看身上是否有未装备的部曲符
			List<MentalBookProperty> bagList = AllWndInstance.Instance.MentalWndInstance.GetMentalListByPropertyId(node.PropertyID.Value,false);
			if(bagList.Count>0)
			{
				//bagList[0]为已经排序过最好的部曲符
				if(this.isMainItem)
				{
					// Both branches open the switch window in wear mode with the bag's first book.
					// Only the parent window that pops it differs.
					AllWndInstance.Instance.MentalWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_MENTALSWITCH);
					AllWndInstance.Instance.MentalSwitchWndInstance.SetData(bagList[0],MentalSwitchType.TYPE_WEAR,this.mentalSlot);
				}
				else
				{
					AllWndInstance.Instance.MentalStrongWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_MENTALSWITCH);
					AllWndInstance.Instance.MentalSwitchWndInstance.SetData(bagList[0],MentalSwitchType.TYPE_WEAR,this.mentalSlot);
				}
			}
			else
			{
				//身上没有部曲符，打开合体之路，先合部曲符吧
				int mentalID = TrankMentalId(node.PropertyID.Value);
				if(mentalID>0)
				{
					if(this.isMainItem)
					{
						AllWndInstance.Instance.MentalWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
					}
					else
					{
						AllWndInstance.Instance.MentalStrongWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
					}
					RewardItems rewardItems = new RewardItems();
					rewardItems.ItemID = (uint)mentalID;
					rewardItems.ItemType = (int)GameItemType.GAME_ITEM_TYPE_MENTAL;
					AllWndInstance.Instance.UIItemTrackWndInstance.SetData(rewardItems);
				}
			}
		}
	}

	/// <summary>
	/// Every indicator is hidden and the old effect destroyed first, so each refresh starts from a
	/// blank slot whatever the previous state was.
	/// </summary>
	void initView()
	{
		if(!isInit)
		{
			this.init();
		}
		if(this.LevelLabel!=null)
		{
			this.LevelLabel.gameObject.SetActive(false);
		}
		if(this.AttributeLabel!=null)
		{
			this.AttributeLabel.gameObject.SetActive(false);
		}
		if(this.TipLabel!=null)
		{
			this.TipLabel.gameObject.SetActive(false);
		}
		if(this.MaskSprite!=null)
		{
			this.MaskSprite.SetActive(false);
		}
		this.LockIcon.gameObject.SetActive(false);
		this.AddIcon.gameObject.SetActive(false);
		this.UpIcon.gameObject.SetActive(false);
		this.HeadContainer.SetActive(false);
		if(this.effectEquip!=null)
		{
			NGUITools.Destroy(effectEquip);
			this.effectEquip = null;
		}
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(this.servantInPlayerProperty.TemplateID);
		HeroStruct.MentalBookNode node = heroStruct.MentalBookPropertyList[this.mentalSlot];
	
		if(this.NameLabel!=null)
		{
			//固定的部曲名字
			this.NameLabel.text = this.GetMentalNameByPropertyID(node.PropertyID.Value);
		}
		bool canOpen = (int)Player.LocalPlayer.Property.Level >= ConstValue.MentalBookLevelLimit.Value[this.mentalSlot];
		//人物等级 >= 
		if(canOpen)
		{
			ServantMental servantMental = this.servantInPlayerProperty.HeroMentalBookList[this.mentalSlot];
			//卡槽有装备
			if(servantMental.MentalID>0)
			{
				ReceiveDataMentalBookProperty equipMentalBookProperty = AllWndInstance.Instance.MentalWndInstance.GetEquipMentalPropertyByID ((uint)servantMental.MentalID);
				this.HeadContainer.SetActive(true);
				// The head widget is created once and reused on later refreshes.
				if(this.ItemHeadComponent == null)
				{
					GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform);
					obj.SetActive(true);
					obj.transform.localScale = Vector3.one;
					obj.transform.localPosition = Vector3.zero;
					this.ItemHeadComponent = obj.transform.GetComponent<UICommonItemHeadComponent>();
				}
				//部曲符信息
				MentalBookStruct mentalBookStruct = ViSealedDB<MentalBookStruct>.Data (equipMentalBookProperty.TemplateID.Value);
				// A template ID with no table row yields ID 0, and the refresh stops there with
				// the head shown but not filled.
				if(mentalBookStruct.ID == 0)
				{
					return;
				}
				// Only main items show the rank effect and a separate level label; they hide the
				// head's own rank background and level instead.
				if(this.isMainItem)
				{
					//显示特效
					this.showEquipEffect(mentalBookStruct);
					this.ItemHeadComponent.SetShowRankBGAndLevelLabel (false);
					if(this.LevelLabel!=null)
					{
						this.LevelLabel.gameObject.SetActive(true);
						this.LevelLabel.text = string.Format("Lv.{0}",equipMentalBookProperty.StrengthLevel.Value);
					}
				}
				this.ItemHeadComponent.SetData (GameItemType.GAME_ITEM_TYPE_MENTAL, (int)equipMentalBookProperty.TemplateID.Value, true, 0,-1,0,equipMentalBookProperty.StrengthLevel.Value,false,false,0);
				if(this.AttributeLabel!=null)
				{
					this.AttributeLabel.gameObject.SetActive(true);
					this.AttributeLabel.text = string.Format("{0}:{1}", AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)mentalBookStruct.PropertyID), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString((int)mentalBookStruct.PropertyID, (int)AllWndInstance.Instance.UIServantWndInstance.GetMentalAttrValue(mentalBookStruct, equipMentalBookProperty.StrengthLevel.Value)));
				}
				
				//判断背包里是否有更优的部曲符
				bool hasBetter = AllWndInstance.Instance.MentalWndInstance.HasBetterMental(equipMentalBookProperty);
				// A better book in the bag takes priority and shows one arrow sprite. Otherwise a
				// possible upgrade shows the other sprite, and if neither applies the arrow stays
				// hidden.
				if(hasBetter)
				{	
					this.UpIcon.spriteName = "LvSeJianTou";
					this.UpIcon.gameObject.SetActive(true);
				}
				else
				{
					//看看能不能升级
					bool canUpgrade = AllWndInstance.Instance.MentalWndInstance.CanUpgrade(equipMentalBookProperty);
					if(canUpgrade)
					{
						this.UpIcon.spriteName = "HuangSeJianTou";
						this.UpIcon.gameObject.SetActive(true);
					}
				}
			}
			else
			{
				// An empty slot previews the first table book for its property as not owned,
				// masked on main items.
				int mentalID = this.TrankMentalId(node.PropertyID.Value);
				if(mentalID>0)
				{
					this.HeadContainer.SetActive(true);
					if(this.ItemHeadComponent == null)
					{
						GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform);
						obj.SetActive(true);
						obj.transform.localScale = Vector3.one;
						obj.transform.localPosition = Vector3.zero;
						this.ItemHeadComponent = obj.transform.GetComponent<UICommonItemHeadComponent>();
					}
					if(this.isMainItem)
					{
						this.ItemHeadComponent.SetShowRankBGAndLevelLabel (false);
						if(this.MaskSprite!=null)
						{
							this.MaskSprite.SetActive(true);
						}
					}
					this.ItemHeadComponent.SetData (GameItemType.GAME_ITEM_TYPE_MENTAL, mentalID, false, -1, 1,0,0,false,false,0);
				}
	
				//判断背包里是否有此部曲符
				List<MentalBookProperty> bagList = AllWndInstance.Instance.MentalWndInstance.GetMentalListByPropertyId(node.PropertyID.Value,false);
				// Usable books in the bag give tip 3096. Otherwise a second lookup with the flag
				// set to true chooses between tip 3094 and tip 3095.
				if(bagList.Count>0)
				{
					this.AddIcon.gameObject.SetActive(true);
					this.AddIcon.spriteName = "KeShiYong";
					if(this.TipLabel!=null)
					{
						//消耗部曲符
						this.TipLabel.gameObject.SetActive(true);
						this.TipLabel.text = ViSealedDB<UITextStruct>.Data(3096).Name;
					}
				}
				else
				{
					this.AddIcon.gameObject.SetActive(true);
					this.AddIcon.spriteName = "Hetijidi";
					if(this.TipLabel!=null)
					{
						this.TipLabel.gameObject.SetActive(true);
						bagList = AllWndInstance.Instance.MentalWndInstance.GetMentalListByPropertyId(node.PropertyID.Value,true);
						//合成部曲符
						if(bagList.Count>0)
						{
							this.TipLabel.text = ViSealedDB<UITextStruct>.Data(3094).Name;
						}
						else
						{
							this.TipLabel.text = ViSealedDB<UITextStruct>.Data(3095).Name;
						}
					}
				}
			}
		}
		else
		{
			// A locked slot shows a masked preview on main items and a lock icon elsewhere. Both
			// then show tip 3097 with the required level.
			if(this.isMainItem)
			{
				int mentalID = this.TrankMentalId(node.PropertyID.Value);
				if(mentalID>0)
				{
					this.HeadContainer.SetActive(true);
					if(this.ItemHeadComponent == null)
					{
						GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform);
						obj.SetActive(true);
						obj.transform.localScale = Vector3.one;
						obj.transform.localPosition = Vector3.zero;
						this.ItemHeadComponent = obj.transform.GetComponent<UICommonItemHeadComponent>();
					}
					this.ItemHeadComponent.SetShowRankBGAndLevelLabel (false);
					if(this.MaskSprite!=null)
					{
						this.MaskSprite.SetActive(true);
					}
					this.ItemHeadComponent.SetData (GameItemType.GAME_ITEM_TYPE_MENTAL, mentalID, false, -1, 1,0,0,false,false,0);
				}
			}
			else
			{
				this.LockIcon.gameObject.SetActive(true);
			}
			if(this.TipLabel!=null)
			{
				this.TipLabel.gameObject.SetActive(true);
				this.TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3097).Name, ConstValue.MentalBookLevelLimit.Value[this.mentalSlot]);
			}
		}
	}

	/// <summary>
	/// Scans the table from index 1, skipping index 0, and returns the ID of the first row whose
	/// PropertyID matches. It returns 0 when no row matches.
	/// </summary>
	int TrankMentalId(int propertyID)
	{
		int mentalID = 0;
		for(int i = 1;i < ViSealedDB<MentalBookStruct>.Datas.Count;++i)
		{
			MentalBookStruct readData = ViSealedDB<MentalBookStruct>.Datas[i];

			if(readData.PropertyID.Value == propertyID)
			{
				mentalID = readData.ID;
				break;
			}
		}
		return mentalID;
	}

	/// <summary>
	/// 显示特效
	/// </summary>
	void showEquipEffect(MentalBookStruct  mentalBookStruct)
	{
		// A rank of 0 returns without touching effectEquip; initView has already cleared it.
		if(mentalBookStruct.MentalRankValue == 0)
			return;
		
		GameObject effectBuff = AllWndInstance.Instance.MentalWndInstance.Comp.GetEffectByRank( mentalBookStruct.MentalRankValue);
		if(effectEquip!=null)
		{
			NGUITools.Destroy(effectEquip);
			effectEquip = null;
		}
		// Instantiates the rank's effect prefab as a child of this item, so it moves and is
		// destroyed along with the item.
		this.effectEquip = NGUITools.AddChild(this.gameObject, effectBuff);
		NGUITools.SetActive(this.effectEquip, true);
	}
	/// <summary>
	/// Same scan as TrankMentalId, but returns the first matching row's Name, or an empty string
	/// when no row matches.
	/// </summary>
	string GetMentalNameByPropertyID(int propertyID)
	{
		for(int i = 1;i < ViSealedDB<MentalBookStruct>.Datas.Count;++i)
		{
			MentalBookStruct readData = ViSealedDB<MentalBookStruct>.Datas[i];
			
			if(readData.PropertyID.Value == propertyID)
			{
				return readData.Name;
			}
		}
		return string.Empty;
	}
	#endregion
}
