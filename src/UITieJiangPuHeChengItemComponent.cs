/*
 * A list row for a craftable equipment template, driven by the first entry of its compose
 * requirements. It shows that material's name, an item head with the held count, a have/need text,
 * and exactly one of two buttons. init resolves the children and wires both buttons. SetData
 * stores the template, resolves the material item and rebuilds the row. The compose button sends a
 * request using the material's compose ID. The other button pops the item-track child window on
 * the TieJiangPu window for that material.
 */
using UnityEngine;

public class UITieJiangPuHeChengItemComponent : MonoBehaviour
{
    private ItemStruct itemStruct;
    private EquipStruct equipStruct;

    private UILabel NameLabel;
    private UILabel DescLabel;
    private GameObject ItemHeadContainer;
    private UICommonItemHeadComponent itemHeadComponent;

    private GameObject HuoQuBtn;
    private GameObject HeChengBtn;

    public void init()
    {
        HuoQuBtn = transform.Find("HuoQuBtn").gameObject;
        HeChengBtn = transform.Find("HeChengBtn").gameObject;
        NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        DescLabel = this.transform.Find("DescLabel").GetComponent<UILabel>();
        ItemHeadContainer = this.transform.Find("ItemHeadContainer").gameObject;

        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(HuoQuBtn).onClick = new UIEventListener.VoidDelegate(_HuoQuBtnOnClick);
        UIEventListener.Get(HeChengBtn).onClick = new UIEventListener.VoidDelegate(_HeChengBtnOnClick);
    }

    public void RemoveEventListener()
    {
        removePropertyListener();
    }

    private void addPropertyListener()
    {
        removePropertyListener();
    }

    private void removePropertyListener()
    { }



    public void SetData(EquipStruct value)
    {
        equipStruct = value;
        // Only the first compose requirement is read, so the template must have at least one
        // entry.
        itemStruct = ViSealedDB<ItemStruct>.Data(equipStruct.ComposeNeedList[0].ItemID.Value);
        initView();
    }

    private void initView()
    {
        NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr, itemStruct.Name);

        int composeNeedCount = equipStruct.ComposeNeedList[0].NeedCount;
        // The held count comes from the local player controller at rebuild time. It is not
        // refreshed until SetData runs again.
        int itemCount = LocalPlayerControler.Instance.GetItemCount((uint)itemStruct.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
        if (itemHeadComponent != null)
        {
            NGUITools.Destroy(itemHeadComponent.gameObject);
            itemHeadComponent = null;
        }

        GameObject itemHeadGameObject = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
        itemHeadGameObject.SetActive(true);
        itemHeadGameObject.transform.localScale = Vector3.one;
        itemHeadGameObject.transform.localPosition = Vector3.zero;
        itemHeadComponent = itemHeadGameObject.GetComponent<UICommonItemHeadComponent>();
        // The held count is passed to the head as its displayed quantity.
        itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemStruct.ID, true, -1, itemCount, 0, 0, false, false, 0);

        // Text entry 105800 is filled with the held count and then the needed count.
        DescLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105800).Name, itemCount, composeNeedCount);

        // Both buttons are hidden first, so exactly one ends visible. With 30 held and 30 needed,
        // compose shows. With 29 held, the acquire button shows.
        HuoQuBtn.SetActive(false);
        HeChengBtn.SetActive(false);
        if (itemCount >= composeNeedCount)
        {
            HeChengBtn.SetActive(true);
        }
        else
        {
            HuoQuBtn.SetActive(true);
        }
    }

    private void _HeChengBtnOnClick(GameObject go)
    {
        // The request uses the material item's m_ComposeID rather than the equipment template's
        // ID.
        PlayerCellInvoker.PlayerRequestComposeEquip(Player.LocalPlayer, (uint)itemStruct.m_ComposeID);
    }

    private void _HuoQuBtnOnClick(GameObject go)
    {
        // The track window is popped as a child of the TieJiangPu window before its data is set.
        AllWndInstance.Instance.UITieJiangPuWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        RewardItems rewardItems = new RewardItems();
        rewardItems.ItemID = (uint)itemStruct.ID;
        rewardItems.ItemType = 1;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(rewardItems);
    }
}
