/*
 * Tracks one star-up cost slot: the items the player has picked to pay a single upgrade
 * requirement, and how the slot shows that progress. The parent star-up panel creates the slot,
 * calls init and then SetData. Clicks go back to the panel, which opens a chooser that in turn
 * calls AddEquip or RemoveEquip here. Each add or remove redraws through initView, and isCmp tells
 * the panel whether the requirement's count is met.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServantEquipStarUpCostItemComponent : MonoBehaviour
{
	public ReceiveDataEquipProperty receiveDataEquipProperty;
	public EquipStarStruct.UpgradeNeedNode upgradeNeedNode;

	
	private GameObject HeadContainer;
	private UICommonItemHeadComponent ItemHeadComponent;
	private UILabel CountLabel;

	private GameObject AddIcon;
	private GameObject MaskSprite;

	//父容器
	public UIServantEquipStarUpPanelComponent EquipStarUpPanelComponent;

	/// <summary>
	/// Chosen nodes for this requirement; no two share an ItemID, and AddEquip stops adding once
	/// the count reaches NeedCount.
	/// </summary>
	public List<ViReceiveDataNode> starUpCostItems = new List<ViReceiveDataNode>();

	/// <summary>
	/// Must run before SetData, because initView reads the child objects resolved here.
	/// </summary>
	public void init(UIServantEquipStarUpPanelComponent EquipStarUpPanelComponent)
	{
		this.EquipStarUpPanelComponent = EquipStarUpPanelComponent;

		HeadContainer = transform.Find("HeadContainer").gameObject;
		AddIcon = transform.Find("AddIcon").gameObject;
		MaskSprite = transform.Find("MaskSprite").gameObject;
		CountLabel = transform.Find("CountLabel").GetComponent<UILabel>();

		AddEventListener();
	}

	public void SetData(ReceiveDataEquipProperty receiveDataEquipProperty,EquipStarStruct.UpgradeNeedNode upgradeNeedNode)
	{
		this.receiveDataEquipProperty = receiveDataEquipProperty;
		this.upgradeNeedNode = upgradeNeedNode;

		// Clears earlier picks so a slot given a new requirement starts empty.
		starUpCostItems.Clear();
		initView();
	}

	public void ClearData()
	{
		starUpCostItems.Clear();
		
		if (ItemHeadComponent!=null)
		{
			ItemHeadComponent.gameObject.SetActive(false);
		}	
	}
	
	public void AddEventListener()
	{
		UIEventListener.Get(gameObject).onClick = _OnItemClick;
	}
	
	
	public void RemoveEventListener()
	{
		removePropertyListener();
	}

	void addPropertyListener()
	{
	}

	void removePropertyListener()
	{
	}
	
	
	/// <summary>
	/// The slot's icon is the equip that DefaultEquipStruct returns for this servant, for the
	/// position type of the equip being upgraded and the requirement's NeedRank.
	/// </summary>
	public void initView()
	{
		//装备属性
		EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
		//同类装备
		EquipStruct needEquipStruct = AllWndInstance.Instance.UIServantEquipMainInstance.DefaultEquipStruct((ServantInPlayerProperty)AllWndInstance.Instance.UIServantEquipMainInstance.Comp.servantInPlayerProperty, (int)equipStruct.EquipPositionType,upgradeNeedNode.NeedRank);


		// The head is created once and reused; later calls reactivate it, since ClearData may have
		// hidden it.
		if (ItemHeadComponent == null)
		{
			GameObject headGo = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
			headGo.SetActive(true);
			headGo.transform.localScale = Vector3.one;
			headGo.transform.localPosition = Vector3.zero;
			ItemHeadComponent = headGo.transform.GetComponent<UICommonItemHeadComponent>();

			ItemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, needEquipStruct.ID, (this.starUpCostItems.Count > 0), upgradeNeedNode.NeedRank, 1, 0, 0, false, false);
		}
		else
		{
			ItemHeadComponent.gameObject.SetActive(true);
			ItemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, needEquipStruct.ID, (this.starUpCostItems.Count > 0), upgradeNeedNode.NeedRank, 1, 0, 0, false, false);
		}



		int itemCount = 0;
			

		if (starUpCostItems != null)
		{
			itemCount = starUpCostItems.Count;
		}

		MaskSprite.SetActive(false);
		// Fewer picks than required shows the mask and formats text entry 562 instead of 561, both
		// with the picked and required counts; for example, 1 of 2 picked gives the masked slot
		// with 1 and 2.
		if (itemCount < upgradeNeedNode.NeedCount)
		{
			MaskSprite.SetActive(true);
			CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(562).Name,itemCount,upgradeNeedNode.NeedCount);
		}
		else
		{
			CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(561).Name,itemCount,upgradeNeedNode.NeedCount);
		}


	}


	public bool isCmp()
	{
		return starUpCostItems.Count >= upgradeNeedNode.NeedCount;

	}

	void _OnItemClick(GameObject go)
	{
		EquipStarUpPanelComponent.AddItemOnClick(this);
	}


	/// <summary>
	/// Matches by ItemID rather than by reference, removes only the first match and redraws; false
	/// means the node was not in the slot.
	/// </summary>
	public bool RemoveEquip(ViReceiveDataNode value)
	{
		for (int i = 0; i < starUpCostItems.Count; i++)
		{
			if (AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(starUpCostItems[i]) == AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(value) )
			{
				starUpCostItems.RemoveAt(i);
				initView();
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns false without a change for a node already present; a full slot also shows notice
	/// text 3009.
	/// </summary>
	public bool AddEquip(ViReceiveDataNode value)
	{
		for (int i = 0; i < starUpCostItems.Count; i++)
		{
			if (AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(starUpCostItems[i]) == AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(value) )
			{
				return false;
			}
		}

		if (isCmp())
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(3009).Name);
			return false;
		}

		starUpCostItems.Add(value);

		initView();
		return true;
	}
}
