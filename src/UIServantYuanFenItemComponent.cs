/*
 * Shows one fate entry of a servant: its name, first bonus attribute, the partner heads or
 * equipment icon it needs, and an activate control. init finds the child widgets and hooks the
 * activate button. Either SetData overload stores a hero fate or an equipment fate with its index
 * and slot, then initView rebuilds the grid, decides whether the fate is usable, colours the
 * labels and sets the buttons. Clicking activate sends a request for this servant and index, and
 * the fate callbacks later refresh the entry from the updated servant property.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIServantYuanFenItemComponent : MonoBehaviour 
{
	private ServantInPlayerProperty servantInPlayerProperty = null;
	private HeroStruct heroStruct = null;
	
	private GameObject ServantPrefab= null;
	private UIGrid ServantGrid= null;
	private GameObject ActiveBtn= null;
	private GameObject ActiveDiableBtn= null;
	private GameObject ActivedContainer= null;
	private UILabel NameLabel= null;
	private UILabel AttrLabel= null;
	private UISprite bg= null;

	private FateStruct.HeroFateNode heroFateNode= null;
	private FateStruct.EquipFateNode equipFateNode= null;

	/// <summary>
	/// For hero fates, true when the servant and every listed partner are owned by the local
	/// player. For equipment fates, true when the slot's value is nonzero. Drives the label colours
	/// and the buttons.
	/// </summary>
	private bool fateIsActive = true;
	private int slot = 0;
	private int index = 0;

	/// <summary>
	/// Starts as the entry's index and drops by 100 when a hero fate can be activated but is not
	/// yet, so the panel's sort puts it first; for example, index 2 becomes -98.
	/// </summary>
	public int SortIndex = 0;

	/// <summary>
	/// Marks the fate as already activated. Together with fateIsActive it decides whether
	/// OnServantFateCallback reacts.
	/// </summary>
	private bool fateIsActived= false;
	
	public void init()
	{
		ServantGrid = transform.Find("ServantGrid").GetComponent<UIGrid>();
		ServantPrefab = transform.Find("ServantPrefab").gameObject;
		NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
		AttrLabel = transform.Find("AttrLabel").GetComponent<UILabel>();
		bg = transform.Find("bg").GetComponent<UISprite>();
		ActiveBtn = transform.Find("ActiveBtn").gameObject;
		ActiveDiableBtn = transform.Find("ActiveDiableBtn").gameObject;
		ActivedContainer = transform.Find("ActivedContainer").gameObject;
		AddEventListener();
	}
	
	public void AddEventListener()
	{
		UIEventListener.Get(ActiveBtn).onClick = OnActiveBtnClick;
	}
	
	public void RemoveEventListener()
	{
	}
		
	/// <summary>
	/// init must already have run, because initView uses the widgets it finds.
	/// </summary>
	public void SetData(ServantInPlayerProperty property,FateStruct.HeroFateNode heroFateNode,int idx ,int slot)
	{
		this.slot = slot;
		this.index = idx;
		this.SortIndex = idx;
		this.heroFateNode = heroFateNode;
		this.servantInPlayerProperty = property;
		heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
		initView();
	}

	public void SetData(ServantInPlayerProperty property ,FateStruct.EquipFateNode equipFateNode,int idx, int slot)
	{
		this.slot = slot;
		this.index = idx;
		this.SortIndex = idx;
		this.equipFateNode = equipFateNode;
		this.servantInPlayerProperty = property;
		heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
		initView();
	}

	void OnActiveBtnClick(GameObject go)
	{
		AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
		// index is the fate's position in the hero fate list, the same position UpDateBtnView
		// reads from HeroFateList.
		PlayerCellInvoker.PlayerRequestActiveHeroFate(Player.LocalPlayer,servantInPlayerProperty.TemplateID,index);
	}

	void initView()
	{
		fateIsActived = false;
		fateIsActive = true;

		// Walks children from last to first, so removing one does not shift the indexes still to
		// be visited.
		for(int index = ServantGrid.transform.childCount - 1 ; index > -1; index--)
		{
			GameObject item = ServantGrid.transform.GetChild(index).gameObject;
			NGUITools.Destroy(item);
		}

		if(heroFateNode != null)
		{
			NameLabel.text = heroFateNode.FateName;
			FateStruct.FatePropertyNode propertyNode = heroFateNode.HeroPropertyNodeList[0];
			AttrLabel.text = String.Format("{0}+{1}",
			                               AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(propertyNode.PropertyID.Value),
			                               AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyNode.PropertyID.Value,propertyNode.PropertyValue));

			// The first head is always the servant itself, and the fate counts as unusable if the
			// local player does not own it.
			GameObject item = NGUITools.AddChild(ServantGrid.gameObject,ServantPrefab);
			item.SetActive(true);
			UIServantHeadContainerComponent temp = item.GetComponent<UIServantHeadContainerComponent>();
			if(temp == null)
			{
				temp = item.AddComponent<UIServantHeadContainerComponent>();
				temp.init();
			}
			temp.SetData(heroStruct.ID);
			ReceiveDataServantInPlayerProperty tempProperty= LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
			if(tempProperty == null)
			{
				fateIsActive = false;
			}

			for(int i = 0; i< heroFateNode.FateHeroList.Length; i++)
			{
				int ServantId = heroFateNode.FateHeroList[i];

				if(ServantId >0)
				{
					item = NGUITools.AddChild(ServantGrid.gameObject,ServantPrefab);
					item.SetActive(true);
					temp = item.GetComponent<UIServantHeadContainerComponent>();
					if(temp == null)
					{
						temp = item.AddComponent<UIServantHeadContainerComponent>();
						temp.init();
					}
					temp.SetData(ServantId);
					// Once one partner is found missing, the remaining ownership lookups are
					// skipped, but every partner's head is still added.
					if(fateIsActive)
					{
						tempProperty= LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(ServantId);
						if(tempProperty == null)
						{
							fateIsActive = false;
						}
					}
				}
		
				ServantGrid.repositionNow = true;
				ServantGrid.Reposition();
			}
		}
		else if(equipFateNode != null)
		{
			// For equipment fates the slot's value in EquipFateList sets both flags: nonzero means
			// usable and already activated.
			fateIsActive = (servantInPlayerProperty.EquipFateList[slot].Value !=0);
			fateIsActived = fateIsActive;
			NameLabel.text = equipFateNode.FateName;
			FateStruct.FatePropertyNode propertyNode = equipFateNode.EquipPropertyNodeList[0];
			AttrLabel.text = String.Format("{0}+{1}",
			                               AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(propertyNode.PropertyID.Value),
			                               AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyNode.PropertyID.Value,propertyNode.PropertyValue));

			int uiEquipId = equipFateNode.uiEquipID;
			if(uiEquipId>0)
			{
				EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(uiEquipId);
				GameObject item = NGUITools.AddChild(ServantGrid.gameObject,ServantPrefab);
				item.SetActive(true);
				GameObject headPanel = item.transform.Find("HeadContainer").gameObject;

				GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(headPanel.transform ,GameItemType.GAME_ITEM_TYPE_EQUIP,equipStruct.ID,0,false,fateIsActive);
				itemHead.SetActive(true);
				itemHead.transform.localScale = Vector3.one;
				itemHead.transform.localPosition = Vector3.zero;
			}
		}

		if(fateIsActive)
		{
			NameLabel.color = Color.green;
			AttrLabel.color = Color.yellow;
		}
		else
		{
			NameLabel.color = Color.grey;
			AttrLabel.color = Color.grey;
		}

		UpDateBtnView();
	}
	
	/// <summary>
	/// Hides all three button states, then shows at most one. Equipment fates show only the
	/// activated marker, and only when usable. A usable hero fate with a HeroFateList value above
	/// zero shows as activated, and with zero it shows the activate button and lowers SortIndex.
	/// Any other hero fate shows the disabled button.
	/// </summary>
	public void UpDateBtnView()
	{
		ActivedContainer.SetActive(false);
		ActiveBtn.SetActive(false);
		ActiveDiableBtn.SetActive(false);

		if(equipFateNode != null )
		{
			ActivedContainer.SetActive(fateIsActive);
		}
		else
		{
			if(fateIsActive)
			{
				if(servantInPlayerProperty.HeroFateList[index].Value >0)
				{
					fateIsActived = true;
					ActivedContainer.SetActive(true);
				}
				else
				{
					SortIndex = index - 100;
					ActiveBtn.SetActive(true);
				}
			}
			else
			{
				ActiveDiableBtn.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Only an entry that was usable but not yet activated reacts. It refreshes its buttons, and if
	/// the new HeroFateList value is above zero it shows the fate message at once. It then queues
	/// the message again and a fight power check, each with a 2.0 delay, on the servant window.
	/// </summary>
	public void OnServantFateCallback(ServantInPlayerProperty servantInPlayerProperty)
	{
		this.servantInPlayerProperty = servantInPlayerProperty;

		if(fateIsActive&& !fateIsActived)
		{
			UpDateBtnView();
			UInt32Property tempProperty = this.servantInPlayerProperty.HeroFateList[index];
			if( tempProperty.Value> 0 && heroFateNode != null)
			{
				string fateDesc = String.Format(ViSealedDB<UITextStruct>.Data(1550).Name,heroStruct.Name,heroFateNode.FateName);
				AllWndInstance.Instance.FateTipWnd.ShowEquip(fateDesc,0);
				
				List<DelayedAction> actions = new List<DelayedAction>();
				actions.Add(new DelayedAction(2.0f,()=>{
					AllWndInstance.Instance.FateTipWnd.ShowEquip(fateDesc,0);
				}));
				actions.Add(new DelayedAction(2.0f,()=>{
					AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();
				}));
				
				if(actions.Count >0)
				{
					AllWndInstance.Instance.UIServantWndInstance.ResetDisplayAction(actions);
				}
			}
		}
	}

	/// <summary>
	/// Reruns initView, so the entry's child heads are destroyed and created again with the new
	/// property.
	/// </summary>
	public void OnServantEquipFateCallback(ServantInPlayerProperty servantInPlayerProperty)
	{
		this.servantInPlayerProperty = servantInPlayerProperty;
		initView();
	}
}
