/*
 * Lists the drop sources of one item, equip or mental book in a scroll view. SetData stores the
 * type, ID and controller, then initView copies the matching table's loot nodes with a positive
 * LootValue and starts the drag panel. Each cell gets a UITrackJumpItemComponent with the stored
 * controller. init must run first, since it resolves the scroll view and grid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UITrackContainerComponent : MonoBehaviour
{
    /// <summary>
    /// Passed to every cell, so jumps are made through the window that owns this container.
    /// </summary>
    private ViewController controler;
    private GameItemType itemType;
    private int itemId;
    private UIDragPanelOptimise dragPanel;
    private GameObject Grid;

    public void init()
    {
        dragPanel = transform.Find("ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("ScrollView/Grid").gameObject;
        AddEventListener();
    }
    public void AddEventListener() {

    }
    public void RemoveEventListener() {

    }
    public void SetData(GameItemType itemType, int itemId, ViewController controler)
    {
        this.itemType = itemType;
        this.itemId = itemId;
        this.controler = controler;
        initView();
    }

    /// <summary>
    /// Any other item type leaves the list empty. Nodes with LootValue 0 or below are dropped; for
    /// example loot values 5, 0, 12 keep two nodes.
    /// </summary>
    private void initView() {
        List<LootNode> list = new List<LootNode>();
        if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM) {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemId);
            for (int i = 0; i < itemStruct.m_kLootList.Length; i++)
            {
                LootNode trackNode = itemStruct.m_kLootList[i];
                if (trackNode.LootValue > 0) {
                    list.Add(trackNode);
                }
            }
        } else if (itemType == GameItemType.GAME_ITEM_TYPE_EQUIP) {
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemId);
            for (int i = 0; i < equipStruct.LootNodeList.Length; i++)
            {
                LootNode trackNode = equipStruct.LootNodeList[i];
                if (trackNode.LootValue > 0) {
                    list.Add(trackNode);
                }
            }
        } else if (itemType == GameItemType.GAME_ITEM_TYPE_MENTAL) {
            MentalBookStruct mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(itemId);
            for (int i = 0, count = mentalBookStruct.LootNodeList.Length; i < count; i ++) {
                LootNode trackNode = mentalBookStruct.LootNodeList[i];
                if (trackNode.LootValue > 0) {
                    list.Add(trackNode);
                }
            }
        }
        // Stops a pending coroutine from an earlier SetData, so an old grid reposition can't run
        // after the new Begin.
        StopAllCoroutines();
        StartCoroutine(InitDragPanel(list));
    }

    private IEnumerator InitDragPanel(List<LootNode> list)
    {
        dragPanel.Begin(list, _OnRefreshItemCallbackNew, 3, 0, 0,null,null,null,true);
        yield return null;
        // Applied one frame after Begin, setting the grid's y to 86.
        Grid.gameObject.transform.localPosition = new Vector3(Grid.gameObject.transform.localPosition.x, 86f, Grid.gameObject.transform.localPosition.z);
        yield return null;
    }
    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        LootNode node = (LootNode)dataElement;
        UITrackJumpItemComponent itemComponent = go.GetComponent<UITrackJumpItemComponent>();
        if (itemComponent == null)
        {
            itemComponent = go.AddComponent<UITrackJumpItemComponent>();
        }
        itemComponent.SetData(node, controler);
    }
}
