/*
 * A selectable row for one item stack in the parent LianHun panel. It shows the name in rank
 * color, an item head with tips, and the stack count. The check marker reflects whether the
 * parent's SelectedItemDic holds this item's ID. init wires the button and stores the parent, and
 * SetData resolves the template and rebuilds. Clicks are passed to the parent's
 * ItemOnClickCallBack.
 */
using UnityEngine;

public class UITieJiangPuLianHunItemComponent : MonoBehaviour
{
    /// <summary>
    /// Set by SetData. Its ID is the selection key and its TemplateID picks the template.
    /// </summary>
    public ItemProperty itemProperty;
    private ItemStruct itemStruct;
    private UITieJiangLianHunPanelComponent parentControler;

    private UILabel NameLabel;
    private UILabel DescLabel;
    private GameObject ItemHeadContainer;
    private UICommonItemHeadComponent itemHeadComponent;

    private GameObject SelectBtn;
    private GameObject ShowTip;

    public void init(UITieJiangLianHunPanelComponent parentControler)
    {
        SelectBtn = transform.Find("SelectBtn").gameObject;
        ShowTip = SelectBtn.transform.Find("ShowTip").gameObject;
        NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        DescLabel = this.transform.Find("DescLabel").GetComponent<UILabel>();
        ItemHeadContainer = this.transform.Find("ItemHeadContainer").gameObject;

        this.parentControler = parentControler;

        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(SelectBtn).onClick = new UIEventListener.VoidDelegate(_SelectBtnOnClick);
    }

    public void RemoveEventListener()
    { }

    public void SetData(ItemProperty value)
    {
        itemProperty = value;
        itemStruct = ViSealedDB<ItemStruct>.Data(itemProperty.TemplateID);
        initView();
    }

    private void initView()
    {
        NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr, itemStruct.Name);

        // Unlike the sibling rows, the head is created once and only refreshed on later SetData
        // calls, not destroyed and recreated.
        if (itemHeadComponent == null)
        {
            GameObject itemHeadGameObject = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
            itemHeadGameObject.SetActive(true);
            itemHeadGameObject.transform.localScale = Vector3.one;
            itemHeadGameObject.transform.localPosition = Vector3.zero;
            itemHeadComponent = itemHeadGameObject.GetComponent<UICommonItemHeadComponent>();
            itemHeadComponent.SetEnableTips(true);
        }
        // The head always shows a count of 1. The real stack size goes into the description
        // instead.
        itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemStruct.ID, true, -1, 1, 0, 0, false, false, 0);
        // The tip component is looked up on the head's own object and is optional.
        UIItemTipPanelComponent itemTipComponent = itemHeadComponent.GetComponent<UIItemTipPanelComponent>();
        if (itemTipComponent != null)
        {
            itemTipComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemStruct.ID, 0, 0);
        }

        DescLabel.gameObject.SetActive(true);
        // Text entry 3062 receives the stack count. The label is reactivated each time.
        DescLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3062).Name, itemProperty.StackCount);

        UpdateSelectView();
    }

    private void _SelectBtnOnClick(GameObject go)
    {
        parentControler.ItemOnClickCallBack(this);
    }

    public void UpdateSelectView()
    {
        // Keyed by the item instance ID rather than the template, so two stacks of one template
        // are selected separately.
        ShowTip.SetActive(parentControler.SelectedItemDic.ContainsKey(itemProperty.ID));
    }
}
