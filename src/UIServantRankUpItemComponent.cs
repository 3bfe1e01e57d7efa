/*
 * Shows one required item for a rank-up: how many the player owns against how many are needed,
 * plus the item's icon, and opens the item track window when clicked. init must run before
 * SetData, because initView uses the label and objects that init caches. SetData stores the node
 * and controller, then calls initView to draw the cell.
 */
using System;
using UnityEngine;

public class UIServantRankUpItemComponent : MonoBehaviour
{
    private ViewController viewController;
    private GameUnitRankStruct.RankNeedNode _RankNeedNode;
    private UILabel CountLabel;
    private GameObject AddIcon;
    private GameObject MaskSprite;

    public void init()
    {
        CountLabel = transform.Find("Label").GetComponent<UILabel>();
        AddIcon = transform.Find("AddIcon").gameObject;
        MaskSprite = transform.Find("MaskSprite").gameObject;
        UIEventListener.Get(gameObject).onClick = _OnItemClick;
    }

    public void SetData(GameUnitRankStruct.RankNeedNode node, ViewController controller)
    {
        viewController = controller;
        _RankNeedNode = node;
        initView();
    }

    public void initView()
    {
        AddIcon.SetActive(false);
        MaskSprite.SetActive(false);
        // The owned count is looked up as a plain item type by the node's item ID, and is compared
        // with the needed ItemCount just below.
        int count = LocalPlayerControler.Instance.GetItemCount((uint)_RankNeedNode.ItemID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
        // When the player is short, the mask is shown and the shortfall text is used; both format
        // strings receive the owned count and then the needed count, e.g. 3 and 5.
        if (count < _RankNeedNode.ItemCount)
        {
            MaskSprite.SetActive(true);
            CountLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(562).Name, count, _RankNeedNode.ItemCount);
            ItemStruct infoTemp = ViSealedDB<ItemStruct>.Data(_RankNeedNode.ItemID.Value);

            // The add icon appears when any loot entry has a positive value and type 1 and
            // IsSpaceOpen accepts that value; the break stops at the first match.
            for(int i=0;i<infoTemp.m_kLootList.Length;i++)
            {
                LootNode lootItem = infoTemp.m_kLootList[i];
                if(lootItem.LootValue > 0 && lootItem.LootType.Value == 1)
                {
                    bool canAdd = LocalPlayerControler.Instance.IsSpaceOpen((uint)lootItem.LootValue, true);
                    if(canAdd)
                    {
                        AddIcon.SetActive(true);
                        break;
                    }
                }
            }
        }
        else
        {
            CountLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(561).Name, count, _RankNeedNode.ItemCount);
        }

        // Each call to initView creates a new head object under this transform, at 0.8 scale and
        // centred.
        GameObject headTemp = UICommonItemHeadComponent.CreateItemGameObject(transform, GameItemType.GAME_ITEM_TYPE_ITEM, _RankNeedNode.ItemID.Value);
        headTemp.SetActive(true);
        headTemp.transform.localScale = Vector3.one * 0.8f;
        headTemp.transform.localPosition = new Vector3(0,0,0);
    }
    private void _OnItemClick(GameObject go)
    {
        // The track window is popped first, then its instance receives a reward entry of type 1
        // carrying this node's item ID and needed count.
        viewController.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        RewardItems item = new RewardItems();
        item.ItemID = (uint)_RankNeedNode.ItemID.Value;
        item.ItemType = 1;
        item.ItemCount = (uint)_RankNeedNode.ItemCount;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(item);
    }
}
