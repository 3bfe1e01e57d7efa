/*
 * Drives the equip star-up panel. initView rebuilds everything from the equip's current star
 * level: a cost slot for each requirement of that level, left and right heads for the current and
 * next star, and attribute rows comparing the two levels. The slots collect the player's picks
 * through AddItemOnClick and the chooser window. The star-up button gathers the picks from every
 * slot into a request to the server. Call init once, then SetData and SetShow in either order; the
 * view is drawn only while the panel is active and equip data is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServantEquipStarUpPanelComponent : MonoBehaviour
{
    private ReceiveDataEquipProperty receiveDataEquipProperty;
	private ReceiveDataServantInPlayerProperty playerProperty;
	private EquipStruct equipStruct;

	
	private GameObject StarUpBtn;
	private GameObject StarUpGreyBtn;
	private GameObject LeftHeadContainer;
	private GameObject RightHeadContainer;
	private UICommonItemHeadComponent LeftHeadComponent;
	private UICommonItemHeadComponent RightHeadComponent;
	
	private GameObject CostItemPrefab;
    private UIGrid CostItemGrid;
	
	private GameObject AttItemPrefab;
    private UIGrid AttrItemGrid;
    
    /// <summary>
    /// Set by each initView and read by the click handlers to refuse actions on an equip already at
    /// its top star.
    /// </summary>
    private bool isMaxStar;
    
	public void init()
	{
		StarUpBtn = transform.Find("StarUpBtn").gameObject;
		StarUpGreyBtn = transform.Find("StarUpGreyBtn").gameObject;
		CostItemPrefab = transform.Find("CostItemPrefab").gameObject;
		CostItemGrid = transform.Find("CostItemGrid").GetComponent<UIGrid>();
		AttrItemGrid = transform.Find("AttrItemGrid").GetComponent<UIGrid>();
		AttItemPrefab = transform.Find("AttItemPrefab").gameObject;
		LeftHeadContainer = transform.Find("LeftHeadContainer").gameObject;
		RightHeadContainer = transform.Find("RightHeadContainer").gameObject;
		AddEventListener();
	}

	public void AddEventListener()
	{
		UIEventListener.Get(StarUpBtn).onClick = _StarUpBtnOnClick;
		UIEventListener.Get(StarUpGreyBtn).onClick = _StarUpBtnOnClick;
	}
	
	public void RemoveEventListener()
	{
		
	}
	
	
	public void SetData(ReceiveDataServantInPlayerProperty playerProperty, ReceiveDataEquipProperty equipProperty)
	{
		this.playerProperty = playerProperty;
		receiveDataEquipProperty = equipProperty;

		// While hidden nothing is drawn; SetShow(true) draws later.
		if (gameObject.activeSelf)
		{		
			initView();
		}
	}
	
	public void SetShow(bool bShow)
	{
		gameObject.SetActive(bShow);
        
		if (gameObject.activeSelf && receiveDataEquipProperty!=null)
		{		
			initView();
		}
	}
	
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}

	/// <summary>
	/// Server notification after a star change; redraws with isUpdate so the heads update their
	/// star display rather than being set up again.
	/// </summary>
	public void OnEquipStarUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		initView(true);
	}
	
	/// <summary>
	/// At the top star nextStarLv equals curStarLv, so both lookups return the same struct, no cost
	/// slots are built, and the right head and attribute rows show the current values.
	/// </summary>
	void initView(bool isUpdate = false)
	{			
		bool starmax = true;
		
		equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
		isMaxStar = AllWndInstance.Instance.UIServantEquipMainInstance.IsEquipStarMax(equipStruct,receiveDataEquipProperty.StarLevel.Value);
		
		int curStarLv = receiveDataEquipProperty.StarLevel.Value;

		int nextStarLv = curStarLv + 1;
		if (isMaxStar)
		{
			nextStarLv = curStarLv;
		}

        int centerPos = CostItemGrid.transform.childCount;
		// Walks backward so removing children does not shift indices still to visit; every refresh
		// discards the old slots along with their picks.
		for (int i=CostItemGrid.transform.childCount-1;i>-1;i--)
		{		
			GameObject childGo = CostItemGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(childGo);		
		}	

		EquipStarStruct currentEquipStarStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct ((int)receiveDataEquipProperty.TemplateID.Value, curStarLv);
		EquipStarStruct nextEquipStarStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct ((int)receiveDataEquipProperty.TemplateID.Value, nextStarLv);
		
		// Requirements come from the current level's struct: at star 3, the list in the (template,
		// 3) struct is what is paid to reach star 4.
		if (!isMaxStar)
		{
			for (int i=0;i<currentEquipStarStruct.UpgradeNeedNodeList.Length;i++)
			{
				EquipStarStruct.UpgradeNeedNode upgradeNeedNode = currentEquipStarStruct.UpgradeNeedNodeList[i];
				
				// Requirements with NeedCount 0 get no slot.
				if (upgradeNeedNode.NeedCount > 0) 
				{
					GameObject costItemGo = NGUITools.AddChild(CostItemGrid.gameObject, CostItemPrefab);
					costItemGo.SetActive(true);
					
					UIServantEquipStarUpCostItemComponent costItemComponent = costItemGo.GetComponent<UIServantEquipStarUpCostItemComponent>();
					// init runs only when the component is added here; a prefab already carrying
					// it goes straight to SetData.
					if (costItemComponent ==null)
					{
						costItemComponent = costItemGo.AddComponent<UIServantEquipStarUpCostItemComponent>();
						costItemComponent.init(this);
					}
					
					
					costItemComponent.SetData(receiveDataEquipProperty, upgradeNeedNode);
				}
			}

			CostItemGrid.repositionNow = true;
			CostItemGrid.Reposition ();
		}

		//头像
		
		// left
		if(LeftHeadComponent == null)
		{
			GameObject headGo = UICommonItemHeadComponent.CreateItemGameObject(LeftHeadContainer.transform);
			headGo.SetActive(true);
			headGo.transform.localScale = Vector3.one;
			headGo.transform.localPosition = Vector3.zero;
			LeftHeadComponent = headGo.transform.GetComponent<UICommonItemHeadComponent>();
		}

        // With isUpdate only the star level view changes on the left head; otherwise the full head
        // data is set.
        if (isUpdate)
        {
            LeftHeadComponent.UpdateStarLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, curStarLv);
        }
        else
        {
            LeftHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, curStarLv, receiveDataEquipProperty.StrengthLevel.Value, false, false, receiveDataEquipProperty.UpgradeLevel.Value);
        }
		
		// Right
		if(RightHeadComponent == null)
		{
			GameObject headGo = UICommonItemHeadComponent.CreateItemGameObject(RightHeadContainer.transform);
			headGo.SetActive(true);
			headGo.transform.localScale = Vector3.one;
			headGo.transform.localPosition = Vector3.zero;
			RightHeadComponent = headGo.transform.GetComponent<UICommonItemHeadComponent>();
		}

        if (isUpdate)
        {
            RightHeadComponent.UpdateStarLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, nextStarLv);
        }
        else
        {
            RightHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, nextStarLv, receiveDataEquipProperty.StrengthLevel.Value, false, false, receiveDataEquipProperty.UpgradeLevel.Value);
        }

		// 属性
		for (int i=AttrItemGrid.transform.childCount-1;i>-1;i--)
		{		
			GameObject childGo = AttrItemGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(childGo);		
		}	
		
        // Rows exist only for entries with a positive PropertyID, and each reads the entry at the
        // same index in the next level's list, so that list must be at least as long.
        for (int i = 0; i < currentEquipStarStruct.EquipStarNodeList.Length; i++)
        {
            EquipStarStruct.EquipStarNode curStarNode = currentEquipStarStruct.EquipStarNodeList[i];

            int propertyId = curStarNode.PropertyID;
            if (propertyId > 0)
            {
                EquipStarStruct.EquipStarNode nextStarNode = nextEquipStarStruct.EquipStarNodeList[i];

                GameObject attItemGo = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
                attItemGo.SetActive(true);

                UILabel AttrNameLabel = attItemGo.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                AttrNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(propertyId);

                UILabel CurrentAttrLabel = attItemGo.transform.Find("CurrentAttrLabel").GetComponent<UILabel>();
                CurrentAttrLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyId, curStarNode.PropertyValue);

                UILabel NextAttrLabel = attItemGo.transform.Find("NextAttrLabel").GetComponent<UILabel>();
                // At the top star the next column shows fixed text entry 1557 instead of a value.
                if (isMaxStar == true)
                {
                    NextAttrLabel.text = ViSealedDB<UITextStruct>.Data(1557).Name;
                }
                else
                {
                    NextAttrLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyId, nextStarNode.PropertyValue).ToString();
                }
                
            }
		}

        AttrItemGrid.repositionNow = true;
        AttrItemGrid.Reposition();

        // starmax is always true here, so the grey button shows exactly when the equip is at its
        // top star and the normal one shows otherwise.
        StarUpBtn.SetActive(!isMaxStar);
        StarUpGreyBtn.SetActive(isMaxStar == starmax);
	}
    
	private void _StarUpBtnOnClick(GameObject go)
	{
        if (isMaxStar)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(105440).Name);
            return;
        }

		// Nothing is sent unless CheckEquipStarUp passes and every slot is complete; the first
		// incomplete slot shows notice 105450 and aborts.
		if (AllWndInstance.Instance.UIServantEquipMainInstance.CheckEquipStarUp(receiveDataEquipProperty))
        {
            List<ConsumeItems> costs = new List<ConsumeItems>();
            
            // Includes inactive slots, so a hidden slot with too few picks still blocks the
            // request.
            UIServantEquipStarUpCostItemComponent [] costItemsList = base.transform.Find("CostItemGrid").GetComponentsInChildren<UIServantEquipStarUpCostItemComponent>(true);
            
            for (int index=0;index<costItemsList.Length;index ++)
            {
                if ( !costItemsList[index].isCmp())
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(105450).Name);
                    return;
                }
                
                
                List<ViReceiveDataNode> starUpCostItems = costItemsList[index].starUpCostItems;
                
                // Each picked node becomes one ConsumeItems of count 1; for example, slots needing
                // 2 and 1 produce three entries.
                for (int i = 0; i < starUpCostItems.Count;i++ )
                {
                    ViReceiveDataNode node = starUpCostItems[i];

                    ConsumeItems costItem = new ConsumeItems();
                    // Equips are sent by EquipID with the equip item type; any other node is read
                    // as a ReceiveDataItemProperty and sent by its ID as a normal item.
                    if (node is ReceiveDataEquipProperty)
                    {
                        costItem.ItemType = (int)GameItemType.GAME_ITEM_TYPE_EQUIP;
                        costItem.ItemID = (node as ReceiveDataEquipProperty).EquipID.Value;
                        costItem.ItemCount = 1; 
                    }
                    else
                    {
                        costItem.ItemType = (int)GameItemType.GAME_ITEM_TYPE_NORMAL;
                        costItem.ItemID = (node as ReceiveDataItemProperty).ID.Value;
                        costItem.ItemCount = 1; 
                    }
                    
                    costs.Add(costItem);
                }
            }
            
            UIWaitingResponseWnd.OpenResponseWnd(1.0f);
            // Keeps the equip's pre-upgrade property in the servant window before the request is
            // sent.
            AllWndInstance.Instance.UIServantWndInstance.oldEquipProperty = (EquipProperty)receiveDataEquipProperty;
            PlayerCellInvoker.PlayerRequestStarEquip(Player.LocalPlayer, receiveDataEquipProperty.EquipID.Value, costs);
            
        }
	}


	/// <summary>
	/// Called by a slot on click; at the top star it shows notice 105460, otherwise it opens the
	/// chooser and hands it the clicked slot.
	/// </summary>
	public void AddItemOnClick(UIServantEquipStarUpCostItemComponent costItemComponent)
	{
		if (isMaxStar)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105460).Name);
			return;
		}

        AllWndInstance.Instance.UIServantEquipMainInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_CHOOSE);

        AllWndInstance.Instance.UIServantEquipStarUpChooseInstance.SetData(costItemComponent);
	}
	
}
