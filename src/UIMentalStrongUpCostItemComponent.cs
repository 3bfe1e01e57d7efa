/*
 * Shows one cost entry in the strengthen panel and tracks whether it is met. An inventory item
 * entry counts the player's stock of costItemId. Any other type counts the books collected in
 * CostItems through AddMental and RemoveMental. SetData clears that selection and redraws. isCmp
 * tells the panel whether the entry is satisfied, and a click hands the entry back to the parent
 * panel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIMentalStrongUpCostItemComponent : MonoBehaviour
{
	private GameObject HeadContainer;
	private UICommonItemHeadComponent ItemHeadComponent;
	private UILabel CountLabel;
	private GameObject AddIcon;
	private GameObject MaskSprite;

	public UIMentalStrong parentComponent;

	public GameItemType itemType;
	public int costItemId;
	public int needCount;
    public int needMentalRank;
	/// <summary>
	/// Books chosen to pay this cost; it is cleared by SetData and ClearData, and for non-item
	/// types its Count is the amount held.
	/// </summary>
	public List<ViReceiveDataNode> CostItems = new List<ViReceiveDataNode>();

	/// <summary>
	/// Must run before SetData, because initView uses the child widgets found here.
	/// </summary>
	public void init(UIMentalStrong component)
	{
	    parentComponent = component;
	    HeadContainer = transform.Find("HeadContainer").gameObject;
	    AddIcon = transform.Find("AddIcon").gameObject;
	    MaskSprite = transform.Find("MaskSprite").gameObject;
	    CountLabel = transform.Find("CountLabel").gameObject.GetComponent<UILabel>();

	    AddEventListener();
	}

	/// <summary>
	/// needRank is only stored here; nothing in this class reads it.
	/// </summary>
	public void SetData(GameItemType itemType, int itemId, int needCount, int needRank = 0)
	{
		this.itemType = itemType;
		this.costItemId = itemId;
		this.needCount = needCount;
        this.needMentalRank = needRank;
		this.CostItems.Clear();
		initView();
	}

	public void ClearData()
	{
		CostItems.Clear();
		if (ItemHeadComponent != null)
			ItemHeadComponent.gameObject.SetActive(false);
	}

	public void AddEventListener()
	{
		UIEventListener.Get(this.gameObject).onClick = _OnItemClick;
	}

	public void initView()
	{
		int ItemCount = 0;
		if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
		{
			ItemCount = LocalPlayerControler.Instance.GetItemCount((uint)costItemId,GameItemType.GAME_ITEM_TYPE_ITEM);
		}
		else{
			ItemCount = CostItems.Count;
		}
		if (ItemHeadComponent == null)
		{
			GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
			itemObj.SetActive(true);
			itemObj.transform.localScale = Vector3.one;
			itemObj.transform.localPosition = Vector3.zero;
			ItemHeadComponent = itemObj.transform.GetComponent<UICommonItemHeadComponent>();
		}
		// The icon is created once under HeadContainer and refreshed with the current type and ID
		// on every redraw.
		ItemHeadComponent.SetData(itemType, costItemId, true, -1 , 1);

		MaskSprite.SetActive(false);

		// Enough shows text 561 with (held, needed) and hides the add icon for items. Short shows
		// text 562 and the mask. For example, 3 held of 5 needed shows the short format with the
		// mask.
		if (ItemCount >= needCount)
		{
			CountLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(561).Name, ItemCount, needCount);
			if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
			{
				AddIcon.SetActive(false);
			}
		}
		else
		{
			CountLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(562).Name, ItemCount, needCount);
			MaskSprite.SetActive(true);
		}
	}

	/// <summary>
	/// Uses the same count rule as initView but reads the inventory fresh, so it can change after
	/// the view was drawn.
	/// </summary>
	public bool isCmp()
	{
		int ItemCount = 0;
		if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
		{
			ItemCount = LocalPlayerControler.Instance.GetItemCount((uint)costItemId,GameItemType.GAME_ITEM_TYPE_ITEM);
		}
        else
        {
            ItemCount = CostItems.Count;
        }
		return ItemCount >= needCount;
	}

	private void _OnItemClick(GameObject go)
	{
		parentComponent.AddItemOnClick(this);
	}

    /// <summary>
    /// Removes the first collected book with the same ItemID as value and redraws; returns false
    /// when none match.
    /// </summary>
    public bool RemoveMental(ViReceiveDataNode value)
	{
		for (int i = 0; i < CostItems.Count; i++ )
		{
            if (AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(CostItems[i]) == AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(value))
			{
				CostItems.RemoveAt(i);
				initView();
				return true;
			}
		}

		return false;
	}

    /// <summary>
    /// Rejects a book already in the list by ItemID. Once the need is met, it shows notice text
    /// 3085 and rejects the book, so the list never grows past needCount.
    /// </summary>
    public bool AddMental(ViReceiveDataNode value)
	{
		for (int i = 0; i <  CostItems.Count; i++)
		{
            if (AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(CostItems[i]) == AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(value))
			{
				return false;
			}
		}

		if (isCmp())
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3085).Name);
			return false;
		}
		CostItems.Add(value);
		initView();
		return true;
	}

}
