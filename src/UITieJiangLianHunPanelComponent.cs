/*
 * Runs the panel that turns servant fragments into one reward item. It lists the player's
 * SERVANT_CLIP items whose servant the player already owns and lets the player pick them by click
 * or by rank. The picked stack counts are summed into a single preview. SelectedItemDic is the
 * shared selection, and every edit is followed by UpdatePanelView and UpdateRewardView.
 * LianHunBtnOnClick sends whole stacks, and the success callback shows the returned count, then
 * rebuilds the list a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITieJiangLianHunPanelComponent : MonoBehaviour
{
    private UIDragPanelOptimise dragPanel;
    private GameObject Grid;

    private GameObject LianHunBtn;
    private GameObject ChooseBtn;

    private UIScrollView ItemScrollView;
    private UIGrid ItemGrid;
    private GameObject ItemPrefab;
    private UICommonItemHeadComponent itemHeadComponent;

    private GameObject TipContainer;

    private List<ItemProperty> ItemPropertyList = new List<ItemProperty>();
    /// <summary>
    /// Keyed by the item instance ID, so each stack can be picked at most once; nothing caps how
    /// many are picked.
    /// </summary>
    public Dictionary<uint, ItemProperty> SelectedItemDic = new Dictionary<uint,ItemProperty>();

    /// <summary>
    /// One reward entry reused for both the preview and the success display; after init only its
    /// count changes.
    /// </summary>
    private RewardItems rewardItem = new RewardItems();

    public void init()
    {
        dragPanel = transform.Find("Container/ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("Container/ScrollView/Grid").gameObject;

        ItemScrollView = transform.Find("Container/ItemScrollView").GetComponent<UIScrollView>();
        ItemGrid = transform.Find("Container/ItemScrollView/Grid").GetComponent<UIGrid>();
        ItemPrefab = transform.Find("Container/ItemScrollView/ItemPrefab").gameObject;

        LianHunBtn = transform.Find("LianHunBtn").gameObject;
        ChooseBtn = transform.Find("Container/ChooseBtn").gameObject;

        TipContainer = transform.Find("Container/TipContainer").gameObject;

        rewardItem.ItemType = 1;
        rewardItem.ItemID = 50;
        rewardItem.ItemCount = 0;

        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(LianHunBtn).onClick = LianHunBtnOnClick;
        UIEventListener.Get(ChooseBtn).onClick = ChooseBtnOnClick;
    }

    public void RemoveEventListener()
    {
    }

    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        initView();
    }

    /// <summary>
    /// StartCoroutine runs FenJieEndEffect up to its first yield at once, so the reward window
    /// receives rewardItem with the returned count before the count is reset to 0 here. A count of
    /// zero or less shows nothing and leaves the list as it is.
    /// </summary>
    public void OnResponeExchangeHeroChipOk(int iChipCount)
    {
        if (gameObject.activeInHierarchy)
        {
            if (iChipCount > 0)
            {
                rewardItem.ItemCount = (uint)iChipCount;
                List<RewardItems> rewardItems = new List<RewardItems>();
                rewardItems.Add(rewardItem);

                StopAllCoroutines();
                StartCoroutine(FenJieEndEffect(rewardItems));
                rewardItem.ItemCount = 0;
            }
        }
    }

    IEnumerator FenJieEndEffect(List<RewardItems> rewardItems)
    {
        AllWndInstance.Instance.UITieJiangPuWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItems, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
        yield return new WaitForSeconds(1.0f);
        initView();
        yield return null;
    }

    public void initView()
    {
        if(gameObject.activeInHierarchy)
        {
            initItemListView();
        }
    }

    /// <summary>
    /// Selection and preview are cleared before the new list is loaded; with nothing picked yet,
    /// the sort orders purely by rank.
    /// </summary>
    private void initItemListView()
    {
        ItemPropertyList.Clear();
        SelectedItemDic.Clear();
        UpdateRewardView();
        
        ItemPropertyList = GetServantClipList();
        ItemPropertyList.Sort(SortByRank);
        dragPanel.Begin<ItemProperty>(ItemPropertyList, _OnRefreshItemCallbackNew, 3, 0, 0.0f, null, null, null);

        TipContainer.SetActive(ItemPropertyList.Count == 0);
    }

    /// <summary>
    /// Keeps only items of type SERVANT_CLIP whose m_ComposeID finds a servant the player owns, in
    /// the order of the player's item list.
    /// </summary>
    public List<ItemProperty> GetServantClipList()
    {
      
      List<ItemProperty> retValue=new List<ItemProperty>();
      
      for(int i=0;i<Player.LocalPlayer.Property.ItemPropertyList.Count;i++)
      {
        ItemProperty itemprop=(ItemProperty)Player.LocalPlayer.Property.ItemPropertyList[i].Property;
        ItemStruct item=ViSealedDB<ItemStruct>.Data(itemprop.TemplateID);
          if (item.m_ItemType.Value == (uint)ItemsType.SERVANT_CLIP)
          {
              if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(item.m_ComposeID) != null)
              {
                  retValue.Add(itemprop);
              }
          }
      }
      return retValue;
    }

    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        ItemProperty itemProperty = (ItemProperty)dataElement;
        UITieJiangPuLianHunItemComponent component = go.GetComponent<UITieJiangPuLianHunItemComponent>();
        if (component == null)
        {
            component = go.AddComponent<UITieJiangPuLianHunItemComponent>();
            component.init(this);
        }

        component.SetData(itemProperty);
    }

    /// <summary>
    /// Adds or removes every listed item whose rank equals the chosen rank, with no limit on how
    /// many are added. The list is then re-sorted so picks come first, and it is rebound.
    /// </summary>
    public void OnChooseCallBack(bool selected, int rank)
    {
        for (int i = 0; i < ItemPropertyList.Count; i++)
        {
            ItemProperty itemProperty = ItemPropertyList[i];
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemProperty.TemplateID);

            if (itemStruct.m_ItemRank == rank)
            {
                if (selected == true)
                {
                    if (!SelectedItemDic.ContainsKey(itemProperty.ID))
                    {
                        SelectedItemDic[itemProperty.ID] = itemProperty;
                    }
                }
                else
                {
                    if (SelectedItemDic.ContainsKey(itemProperty.ID))
                    {
                        SelectedItemDic.Remove(itemProperty.ID);
                    }
                }
            }
        }
        ItemPropertyList.Sort(SortByRank);
        dragPanel.Begin<ItemProperty>(ItemPropertyList, _OnRefreshItemCallbackNew, 3, 0, 0.0f, null, null, null);

        UpdatePanelView();
        UpdateRewardView();
    }

    /// <summary>
    /// Toggles one stack without any limit, then redraws the row marks and the preview.
    /// </summary>
    public void ItemOnClickCallBack(UITieJiangPuLianHunItemComponent component)
    {
        ItemProperty itemProperty = component.itemProperty;

        if (SelectedItemDic.ContainsKey(itemProperty.ID))
        {
            SelectedItemDic.Remove(itemProperty.ID);
        }
        else
        {
            SelectedItemDic[itemProperty.ID] = itemProperty;
        }

        UpdatePanelView();
        UpdateRewardView();
    }

    /// <summary>
    /// Ascending by item rank, with 10000 added for unpicked items so picks come first. A picked
    /// rank 3 item scores 3 and sorts before an unpicked rank 1 item, which scores 10001.
    /// </summary>
    int SortByRank(ItemProperty a, ItemProperty b)
    {
        ItemStruct aItemStruct = ViSealedDB<ItemStruct>.Data(a.TemplateID);
        ItemStruct bItemStruct = ViSealedDB<ItemStruct>.Data(b.TemplateID);

        int aPri = aItemStruct.m_ItemRank;
        if (!SelectedItemDic.ContainsKey(a.ID))
        {
            aPri+=10000;
        }

        int bPri = bItemStruct.m_ItemRank;
        if (!SelectedItemDic.ContainsKey(b.ID))
        {
            bPri+=10000;
        }

        if (aPri > bPri)
        {
            return 1;
        }
        else if (aPri < bPri)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Reuses the choose window of the breakdown panel, handing it this panel as the target of its
    /// choices.
    /// </summary>
    void ChooseBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UITieJiangPuWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_EQUIP_DECOMPOSE_CHOOSE);
        AllWndInstance.Instance.UIEquipDecomposeChooseWndInstance.SetData(this);
    }

    /// <summary>
    /// Each pick goes out as a ConsumeItems with its entire StackCount, so whole stacks are spent;
    /// an empty selection only shows a notice.
    /// </summary>
    void LianHunBtnOnClick(GameObject go)
    {
        if(SelectedItemDic.Count<=0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3061).Name);
            return;
        }

        List<ConsumeItems> itemIDs = new List<ConsumeItems>();
        foreach (var kvp in SelectedItemDic)
        {
            ItemProperty itemProperty = kvp.Value;
            ConsumeItems consumeItems;
            consumeItems = new ConsumeItems();
            consumeItems.ItemID = itemProperty.ID;
            consumeItems.ItemType = 1;
            consumeItems.ItemCount = (uint)itemProperty.StackCount;
            itemIDs.Add(consumeItems);
        }
        PlayerCellInvoker.PlayerRequestExchangeHeroChip(Player.LocalPlayer, itemIDs);

        UIWaitingResponseWnd.OpenResponseWnd();
    }

    /// <summary>
    /// The preview count is the sum of the picked stack counts; stacks of 5 and 12 give 17. The
    /// head icon is created once under ItemGrid and reused afterwards, shown while the sum is
    /// positive and hidden at zero.
    /// </summary>
    void UpdateRewardView()
    {
        rewardItem.ItemCount = 0;
        foreach (var kvp in SelectedItemDic)
        {
            ItemProperty itemProperty = kvp.Value;
            rewardItem.ItemCount += (uint)itemProperty.StackCount;

        }

        if(rewardItem.ItemCount > 0)
        {
            if(itemHeadComponent == null)
            {
                GameObject head = UICommonItemHeadComponent.CreateItemGameObject(ItemGrid.transform);
                head.SetActive(true);
                head.transform.localScale = Vector3.one * 0.8f;
                head.transform.localPosition = Vector3.zero;
                itemHeadComponent = head.GetComponent<UICommonItemHeadComponent>();
            }
            itemHeadComponent.gameObject.SetActive(true);
            itemHeadComponent.SetData((GameItemType)rewardItem.ItemType, (int)rewardItem.ItemID, true, -1, (int)rewardItem.ItemCount);
            ItemGrid.repositionNow = true;
            ItemGrid.Reposition();
        }
        else
        {
            if(itemHeadComponent!=null)
            {
                itemHeadComponent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Asks each item component under dragPanel.Gc to redraw its selection state.
    /// </summary>
    void UpdatePanelView()
    {
        UITieJiangPuLianHunItemComponent[] components = dragPanel.Gc.GetComponentsInChildren<UITieJiangPuLianHunItemComponent>();
        foreach (var component in components)
        {
            component.UpdateSelectView();
        }
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
    }

}
