/*
 * One selectable reward entry in the gift select window. init binds the child references and the
 * click handler. SetData then stores a reward node and its index, and initView builds an item head
 * under ItemHeadContainer and a rank-coloured name. A click reports the index to the gift select
 * component, and UpdateSelectView shows SelectedView only when that component's selectedIndex
 * equals this index.
 */
using UnityEngine;

public class UIGiftSelectItemComponent : MonoBehaviour
{
    private GameObject SelectedView;
    private UILabel NameLabel;
    private GameObject ItemHeadContainer;
    private RewardStruct.RewardNode rewardNode;
    private int index;

    public void init()
    {
        SelectedView = transform.Find("SelectedView").gameObject;
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        ItemHeadContainer = transform.Find("ItemHeadContainer").gameObject;
        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(ItemHeadContainer).onClick = _SelectBtnOnClick;
    }

    public void RemoveEventListener()
    {

    }

    public void SetData(RewardStruct.RewardNode rewardNode, int index)
    {
        this.rewardNode = rewardNode;
        this.index = index;
        initView();
    }

    public void initView()
    {
        // A head object is requested on every initView call, then reset to unit scale and zero
        // position so it sits at the container's origin.
        GameObject kHeadBar = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
        UICommonItemHeadComponent itemHeadComp = kHeadBar.transform.GetComponent<UICommonItemHeadComponent>();
        itemHeadComp.SetData((GameItemType)rewardNode.ItemType.Value, rewardNode.ItemID, true, -1, rewardNode.ItemCount);
        kHeadBar.SetActive(true);
        kHeadBar.transform.localScale = Vector3.one;
        kHeadBar.transform.localPosition = Vector3.zero;
        // The name colour comes from a rank chosen by item type. Equip and spirit items use their
        // own rank fields, heroes map their star value through the servant window's
        // ServantShowRank, and any other type reads m_ItemRank from the general item table.
        if (rewardNode.ItemType.Value == (int)GameItemType.GAME_ITEM_EQUIP)
        {
            EquipStruct eStruct = ViSealedDB<EquipStruct>.Data(rewardNode.ItemID);
            // The [colour]text[-] form is NGUI inline colour markup, where [-] restores the
            // previous colour.
            NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(eStruct.EquipRankValue)).ColorFormatStr, eStruct.Name);
        }
        else if (rewardNode.ItemType.Value == (int)GameItemType.GAME_ITEM_SPIRITI)
        {
            MentalBookStruct mStruct = ViSealedDB<MentalBookStruct>.Data(rewardNode.ItemID);
            NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(mStruct.MentalRankValue)).ColorFormatStr, mStruct.Name);
        }
        else if (rewardNode.ItemType.Value == (int)GameItemType.GAME_ITEM_HERO)
        {
            HeroStruct hStruct = ViSealedDB<HeroStruct>.Data(rewardNode.ItemID);
            ColorStruct temp = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(hStruct.StarValue)));
            NameLabel.text = string.Format("[{0}]{1}[-]", temp.ColorFormatStr, hStruct.Name);
        }
        else
        {
            ItemStruct itStruct = ViSealedDB<ItemStruct>.Data(rewardNode.ItemID);
            NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itStruct.m_ItemRank)).ColorFormatStr, itStruct.Name);
        }
        // Selection state is refreshed last, so the entry matches the current selectedIndex after
        // new data is set.
        UpdateSelectView();
    }

    private void _SelectBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIGiftSelectWndInstance.Comp.SelectBtnOnClick(index);
    }
    public void UpdateSelectView()
    {
        SelectedView.SetActive(index == AllWndInstance.Instance.UIGiftSelectWndInstance.Comp.selectedIndex);
    }
}
