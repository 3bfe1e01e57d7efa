/*
 * Row in a selection list that shows one equipment, item or mental book node and lets the player
 * mark it as material for one of three owner panels. A SetData overload binds the node and its
 * owner, then initView fills the name, icon, attribute and experience labels from the node's
 * template and works out whether that owner already holds this node. Clicking the select button
 * asks the owner to add or remove the node, and the selected marker flips only when the owner
 * accepts. init must run once before any SetData, because initView and the click handler use the
 * child widgets it looks up.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  强化选择装备界面的Item
/// </summary>
public class UIServantEquipStarUpChooseWndItemComponent : MonoBehaviour
{
    /// <summary>
    /// Node shown by this row. Its runtime type decides which template table initView reads.
    /// </summary>
    ViReceiveDataNode equipProperty;

    //如果选择的是进阶界面，这个赋值，选择的是培养材料，这个赋值
    UIServantEquipRankUpPanelComponent EquipRankUpPanelComponent;
    /// <summary>
    /// Only one of the three owner references is expected to be set; initView and the click handler
    /// check them in a fixed order, rank-up panel first; each SetData clears the other two, so a
    /// reused row follows its latest owner.
    /// </summary>
    UIServantEquipStarUpCostItemComponent costItemComponent;

    //灵魂书进阶界面赋值
    UIMentalStrongUpCostItemComponent MentalStrongUpCostItemComponent;
    private GameObject SelectBtn;
    private GameObject SelectedView;
    private UILabel NameLabel;
    private UILabel AttrLabel;

    private UILabel ExpLabel;

    private GameObject ItemHeadContainer;
    /// <summary>
    /// Icon created lazily under ItemHeadContainer on the first initView and reused by later calls,
    /// so a row keeps one icon however often it is rebound.
    /// </summary>
    private UICommonItemHeadComponent itemHeadComponent;

    /// <summary>
    /// Mirrors whether the owner's list holds this node. initView recomputes it, and the click
    /// handler changes it only after the owner accepts the change.
    /// </summary>
    private bool isSelected = false;     //是否已经被选择
    /// <summary>
    /// Children are found by fixed names, so the row prefab must contain SelectBtn, SelectedView,
    /// NameLabel, AttrLabel, ExpLabel and ItemHeadContainer. Otherwise Find returns null and the
    /// following access throws.
    /// </summary>
    public void init()
    {
        SelectBtn = transform.Find("SelectBtn").gameObject;
        SelectedView = transform.Find("SelectedView").gameObject;
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        AttrLabel = transform.Find("AttrLabel").GetComponent<UILabel>();
        ExpLabel = transform.Find("ExpLabel").GetComponent<UILabel>();
        ItemHeadContainer = transform.Find("ItemHeadContainer").gameObject;


        AddEventListener();
    }

    public void AddEventListener()
    {
        // Assigns rather than adds the delegate, so calling this again does not stack handlers.
        UIEventListener.Get(SelectBtn).onClick = _SelectBtnOnClick;
    }


    public void RemoveEventListener()
    {
    }


    //赋值
    public void SetData(ViReceiveDataNode data, UIServantEquipRankUpPanelComponent EquipRankUpPanelComponent)
    {
        this.EquipRankUpPanelComponent = EquipRankUpPanelComponent;
        this.costItemComponent = null;
        this.MentalStrongUpCostItemComponent = null;
        equipProperty = data;

        initView();
    }

    public void SetData(ViReceiveDataNode data, UIServantEquipStarUpCostItemComponent costItemComponent)
    {
        this.costItemComponent = costItemComponent;
        this.EquipRankUpPanelComponent = null;
        this.MentalStrongUpCostItemComponent = null;
        equipProperty = data;
        initView();
    }

    public void SetData(ViReceiveDataNode data, UIMentalStrongUpCostItemComponent MentalStrongUpCostItemComponent)
    {
        this.MentalStrongUpCostItemComponent = MentalStrongUpCostItemComponent;
        this.EquipRankUpPanelComponent = null;
        this.costItemComponent = null;
        equipProperty = data;
        initView();
    }

    //把数据节点转换为装备属性
    ReceiveDataEquipProperty receiveDataEquipProperty()
    {
        // Returns null when the node is not an equipment property. It is only called inside the
        // equipment branch of initView.
        return equipProperty as ReceiveDataEquipProperty;
    }

    public void initView()
    {
        // Template ID is resolved before the type checks because every branch and the selection
        // check below look up or compare by it.
        int itemTemplateID = (int)AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(equipProperty);
        // Each branch handles one node type. A node of any other type leaves the labels and icon
        // as the previous binding set them, while the selection state below is still recomputed.
        if (equipProperty is ReceiveDataEquipProperty)
        {
            int StarLevel = receiveDataEquipProperty().StarLevel.Value;
            int StrengthLevel = receiveDataEquipProperty().StrengthLevel.Value;

            if (itemHeadComponent == null)
            {
                GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
                itemHead.SetActive(true);
                itemHead.transform.localScale = Vector3.one;
                itemHead.transform.localPosition = Vector3.zero;
                itemHeadComponent = itemHead.transform.GetComponent<UICommonItemHeadComponent>();

                // Star and strength levels are passed so the icon reflects this piece's upgrades.
                itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, itemTemplateID, true, -1, 0, StarLevel, StrengthLevel, false, false, 0);
            }
            else
            {
                itemHeadComponent.gameObject.SetActive(true);
                itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, itemTemplateID, true, -1, 0, StarLevel, StrengthLevel, false, false, 0);
            }


            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemTemplateID);

            // Name is wrapped in an NGUI color tag: the equipment rank is mapped to a color rank,
            // that color row's format string opens the tag, and [-] closes it.
            NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr, equipStruct.Name);
            float Attr = 0;
            // Only the first upgrade attribute is shown, and it is read by index 0, so this code
            // expects every equipment template to have at least one entry.
            EquipStruct.BasicAttribute BasicAttribute = equipStruct.UpgradeAttributeList[0];

            // A PropertyID of zero or less means there is no game attribute, so the attribute
            // label is hidden.
            if (BasicAttribute.PropertyID > 0)
            { //游戏属性
                // Value is computed for this piece's strength level and then truncated to int when
                // formatted.
                Attr = AllWndInstance.Instance.UIServantWndInstance.GetEquipAttrValue(BasicAttribute, StrengthLevel);

                AttrLabel.gameObject.SetActive(true);
                AttrLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1204).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(BasicAttribute.PropertyID),
                    AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(BasicAttribute.PropertyID, (int)Attr));
            }
            else
            {
                AttrLabel.gameObject.SetActive(false);
            }
        }
        else if (equipProperty is ReceiveDataItemProperty)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemTemplateID);
            NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr, itemStruct.Name);
            // Plain items carry no attribute line.
            AttrLabel.gameObject.SetActive(false);

            if (itemHeadComponent == null)
            {
                GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
                itemHead.SetActive(true);
                itemHead.transform.localScale = Vector3.one;
                itemHead.transform.localPosition = Vector3.zero;
                itemHeadComponent = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
                itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemTemplateID, true, -1);
            } 
            else
            {
                itemHeadComponent.gameObject.SetActive(true);
                itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemTemplateID, true, -1);
            }
        }
        else if (equipProperty is ReceiveDataMentalBookProperty)
        {
            MentalBookStruct mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(itemTemplateID);
            NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(mentalBookStruct.MentalRankValue)).ColorFormatStr, mentalBookStruct.Name);
            if (itemHeadComponent == null)
            {
                GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
                itemHead.SetActive(true);
                itemHead.transform.localScale = Vector3.one;
                itemHead.transform.localPosition = Vector3.zero;
                itemHeadComponent = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
            }
            itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, itemTemplateID, true, -1);
            AttrLabel.gameObject.SetActive(true);
            // Attribute value comes from the book template scaled by this book's own strength
            // level, and it is truncated to int before formatting.
            AttrLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1204).Name,
                         AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)mentalBookStruct.PropertyID),
                         AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString((int)mentalBookStruct.PropertyID, (int)AllWndInstance.Instance.UIServantWndInstance.GetMentalAttrValue(mentalBookStruct, (equipProperty as ReceiveDataMentalBookProperty).StrengthLevel.Value)));
        }

        // Reset before the owner checks so a reused row does not keep the selected state of its
        // previous node.
        isSelected = false;
        if (EquipRankUpPanelComponent != null)
        {
            // Rank-up picks are kept per slot, and each slot holds a list of nodes. A slot is
            // searched only when its first node has this row's template. Example: if slot 2 holds
            // two copies of template 5001, a row of template 5001 is marked selected only when its
            // item ID matches one of them.
            for (int pos = 0; pos < UIServantEquipRankUpPanelComponent.MaxEquipItemCount; pos ++ )
            {
                if(EquipRankUpPanelComponent.rankUpEquips.ContainsKey(pos))
                {
                    System.Collections.Generic.List<ViReceiveDataNode> list = EquipRankUpPanelComponent.rankUpEquips[pos];

                    if(list != null && list.Count > 0)
                    {
                        if(AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(list[0]) == itemTemplateID)
                        {
                            for(int selectEquipIndex = 0; selectEquipIndex < list.Count; selectEquipIndex ++)
                            {
                                // Matching by item ID tells apart two copies of the same template.
                                if(AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(list[selectEquipIndex]) == AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(equipProperty))
                                {
                                    isSelected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Experience text is shown only when choosing for the rank-up panel. The other two
            // owners hide it.
            ExpLabel.gameObject.SetActive(true);
            ExpLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3006).Name, AllWndInstance.Instance.UIServantEquipMainInstance.ItemExp(equipProperty));

        }
        else if (costItemComponent != null)
        {
            // Star-up cost picks are a flat list compared by item ID, with no template pre-check.
            for(int selectEquipIndex = 0; selectEquipIndex < costItemComponent.starUpCostItems.Count; selectEquipIndex ++)
            {
                if(AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(costItemComponent.starUpCostItems[selectEquipIndex]) == AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(equipProperty))
                {
                    isSelected = true;
                    break;
                }
            }
            ExpLabel.gameObject.SetActive(false);
        }
        else if (MentalStrongUpCostItemComponent != null)
        {
            for (int i = 0; i < MentalStrongUpCostItemComponent.CostItems.Count; i++)//筛选已选择的灵魂书
            {
                if (AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(MentalStrongUpCostItemComponent.CostItems[i]) == AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(equipProperty))
                {
                    isSelected = true;
                    break;
                }
            }
            ExpLabel.gameObject.SetActive(false);
        }

        // Applied once after all checks so the marker matches the computed state.
        SelectedView.SetActive(isSelected);
    }


    private void _SelectBtnOnClick(GameObject go)
    {
        //在进阶界面，这里处理进阶材料
        if(EquipRankUpPanelComponent != null)
        {
            // The owner's Add or Remove result decides the new state. If the owner refuses, the
            // row stays as it was.
            if(isSelected)
            {
                if(EquipRankUpPanelComponent.RemoveEquip(equipProperty))
                {
                    isSelected = false;
                    SelectedView.SetActive(isSelected);
                }
            }
            else
            {
                if (EquipRankUpPanelComponent.AddEquip(equipProperty))
                {
                    isSelected = true;
                    SelectedView.SetActive(isSelected);
                }
            }

            // Asks the choose window to redraw after a click, whether or not the owner accepted
            // it.
            AllWndInstance.Instance.UIServantEquipStarUpChooseInstance.Comp.UpDateView();
        }
        else if(costItemComponent != null)
        {
            if (isSelected)
            {
                if (costItemComponent.RemoveEquip(equipProperty))
                {
                    isSelected = false;
                    SelectedView.SetActive(isSelected);
                }
            }
            else
            {
                if (costItemComponent.AddEquip(equipProperty))
                {
                    isSelected = true;
                    SelectedView.SetActive(isSelected);
                }
            }

            AllWndInstance.Instance.UIServantEquipStarUpChooseInstance.Comp.UpDateView();
        }
        else if (MentalStrongUpCostItemComponent != null)
        {
            // The mental-book owner uses RemoveMental and AddMental, and this branch does not ask
            // the choose window to redraw.
            if (isSelected)
            {
                if (MentalStrongUpCostItemComponent.RemoveMental(equipProperty))
                {
                    isSelected = false;
                    SelectedView.SetActive(isSelected);
                }
            }
            else
            {
                if (MentalStrongUpCostItemComponent.AddMental(equipProperty))
                {
                    isSelected = true;
                    SelectedView.SetActive(isSelected);
                }
            }
        }
    }

}
