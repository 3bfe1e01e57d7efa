/*
 * Lets the player pick up to MAX_COUNT mental books from a scrolling list, previews what melting
 * them returns, and sends the melt request. Every change to the selection in dictSelectedMental
 * recomputes the reward preview and repaints the selection marks on the list items. Books are
 * selected by clicking an item, by the add button, or by rank through a chooser window that calls
 * OnChooseCallBack. The reward entries in itemList are kept so that, when the server confirms the
 * melt, the same entries are shown as the obtained rewards before the list is rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UITieJiangTiLianPanelComponent : MonoBehaviour
{
    private UIDragPanelOptimise dragPanel;

    private GameObject Grid;
    private GameObject AddBtn;
    private GameObject FenJieBtn;
    private GameObject ChooseBtn;
    private UIScrollView ItemScrollView;
    private UIGrid ItemGrid;
    private GameObject ItemPrefab;

    /// <summary>
    /// Selected books keyed by MentalID; its size never grows past MAX_COUNT through the selection
    /// paths shown here.
    /// </summary>
    public Dictionary<ulong, MentalBookProperty> dictSelectedMental = new Dictionary<ulong, MentalBookProperty>();
    /// <summary>
    /// Static, so every instance shares it; init overwrites it from the decompose constant each
    /// time a panel is set up.
    /// </summary>
    private static int MAX_COUNT = 3;

    /// <summary>
    /// Reward preview entries keyed by getKey, so identical item types and IDs from different books
    /// add into one count.
    /// </summary>
    Dictionary<int, RewardItems> itemList = new Dictionary<int, RewardItems>();
    private GameObject TipContainer;
    /// <summary>
    /// The list shown in the drag panel; the add button and the rank chooser walk it in its current
    /// sorted order.
    /// </summary>
    List<MentalBookProperty> listMental = new List<MentalBookProperty>();
    public void init()
    {
        this.dragPanel = this.transform.Find("Container/ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = this.transform.Find("Container/ScrollView/Grid").gameObject;
        ItemScrollView = this.transform.Find("Container/ItemScrollView").GetComponent<UIScrollView>();
        ItemGrid = this.transform.Find("Container/ItemScrollView/Grid").GetComponent<UIGrid>();
        ItemPrefab = this.transform.Find("Container/ItemScrollView/ItemPrefab").gameObject;
        ChooseBtn = this.transform.Find("Container/ChooseBtn").gameObject;
        TipContainer = this.transform.Find("Container/TipContainer").gameObject;
        AddBtn = this.transform.Find("AddBtn").gameObject;
        FenJieBtn = this.transform.Find("FenJieBtn").gameObject;
        MAX_COUNT = ConstValue.EQUIP_DECOMPOSE_MAX_COUNT.Value;

        // Listeners are attached here at the end of init, so init must run once per component or
        // the clicks are reassigned.
        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(AddBtn).onClick = AddBtnOnClick;
        UIEventListener.Get(FenJieBtn).onClick = TiLianBtnOnClick;
        UIEventListener.Get(ChooseBtn).onClick = ChooseBtnOnClick;
    }

    public void RemoveEventListener()
    {

    }

    public void SetShow(bool bShow)
    {
        // initView checks activeInHierarchy, so hiding the panel skips the rebuild while showing
        // it rebuilds the list with an empty selection.
        gameObject.SetActive(bShow);
        this.initView();
        AllWndInstance.Instance.MentalWndInstance.MarkMentalBookPropertyListAsDirty();
    }

    public void OnResponeMentalMeltSuccess()
    {
        AllWndInstance.Instance.MentalWndInstance.MarkMentalBookPropertyListAsDirty();
        // The preview is turned into the reward list and then cleared; if the panel is hidden,
        // itemList is kept and nothing is shown.
        if (gameObject.activeInHierarchy)
        {
            List<RewardItems> rewardItemList = new List<RewardItems>();
            foreach (KeyValuePair<int, RewardItems> kvp in itemList)
            {
                rewardItemList.Add(kvp.Value);
            }
            itemList.Clear();
            if (rewardItemList.Count > 0)
            {
                // Stops a still-pending end effect so two delayed rebuilds cannot overlap.
                StopAllCoroutines();
                StartCoroutine(FenJieEndEffect(rewardItemList));
            }
        }
    }
    IEnumerator FenJieStartEffect()
    {
        yield return null;
    }
    /// <summary>
    /// Opens the reward window with the melted rewards, then rebuilds the list one second later so
    /// the melted books disappear.
    /// </summary>
    IEnumerator FenJieEndEffect(List<RewardItems> rewardItems)
    {
        AllWndInstance.Instance.UITieJiangPuWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItems, string.Empty, UIRewardShowViewComponent.TipType.GotReward);

        yield return new WaitForSeconds(1);
        initView();
        yield return null;
    }

    public void initView()
    {
        if (gameObject.activeInHierarchy)
        {
            initMentalListView();
        }
    }

    void initMentalListView()
    {
        // The selection is cleared before the reward and item views refresh, so both show an empty
        // state before the new list is bound.
        dictSelectedMental.Clear();

        UpdateTiLianRewardView();
        UpdatePanelView();

        listMental = AllWndInstance.Instance.UITieJiangPuWndInstance.GetTiLianMentalList();
        // Sorted after the selection is cleared, so every book gets the 10000 penalty and the
        // order falls back to rank alone.
        listMental.Sort(SortByRank);
        dragPanel.Begin<MentalBookProperty>(listMental, _OnRefreshMentalCallbackNew, 3);

        TipContainer.SetActive(listMental.Count == 0);
    }

    /// <summary>
    /// Pooled list items get their component and a back-reference to this panel the first time they
    /// are bound; later binds only swap the data.
    /// </summary>
    protected void _OnRefreshMentalCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        MentalBookProperty mbp = (MentalBookProperty)dataElement;
        UITieJiangPuTiLianItemComponent script = go.GetComponent<UITieJiangPuTiLianItemComponent>();

        if (script == null)
        {
            script = go.AddComponent<UITieJiangPuTiLianItemComponent>();
            script.init(this);
        }
        script.SetData(mbp);
    }

    /// <summary>
    /// Rebuilds the preview from the current selection: each book yields itself (type 4, count 1)
    /// plus, for each level from 1 to StrengthLevel - 1, that level's gold and cost items for the
    /// book's rank. For example a book at StrengthLevel 3 adds the NeedGold of levels 1 and 2 into
    /// one gold entry keyed by type 1, ID 1.
    /// </summary>
    private void UpdateTiLianRewardView()
    {
        itemList.Clear();
        foreach (KeyValuePair<ulong, MentalBookProperty> kvp in dictSelectedMental)
        {
            MentalBookProperty mbp = kvp.Value;
            RewardItems rewardItem;
            rewardItem = new RewardItems();
            rewardItem.ItemType = 4;
            rewardItem.ItemID = mbp.TemplateID;
            rewardItem.ItemCount = 1;
            int key = getKey((byte)rewardItem.ItemType, rewardItem.ItemID);
            if (itemList.ContainsKey(key))
            { rewardItem.ItemCount += itemList[key].ItemCount; }
            itemList[key] = rewardItem;

            for (int i = 1; i < mbp.StrengthLevel; i++)
            {
                MentalBookLevelUpStruct mbpLevelup = ViSealedDB<MentalBookLevelUpStruct>.Data(i);
                MentalBookStruct mbp_template = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
                // The rank value indexes the rank list one-based, so rank 1 reads element 0.
                MentalBookLevelUpStruct.MentalBookRankNode rankNode = mbpLevelup.MentalBookRankNodeList[mbp_template.MentalRankValue - 1];

                rewardItem = new RewardItems();
                rewardItem.ItemType = 1;
                rewardItem.ItemID = 1;
                rewardItem.ItemCount = (uint)rankNode.NeedGold;
                key = getKey((byte)rewardItem.ItemType, rewardItem.ItemID);
                if (itemList.ContainsKey(key))
                { rewardItem.ItemCount += itemList[key].ItemCount; }
                itemList[key] = rewardItem;

                for (int j = 0; j < rankNode.CostItemNodeList.Length; j++)
                {
                    MentalBookLevelUpStruct.CostItemNode costItemNode = rankNode.CostItemNodeList[j];
                    // Cost slots with a zero item ID or count are skipped, so empty table rows add
                    // no preview entry.
                    if (costItemNode.ItemID > 0 && costItemNode.ItemCount > 0)
                    {
                        rewardItem = new RewardItems();
                        rewardItem.ItemType = 1;        //道具类型目前只有1，因此不做映射
                        rewardItem.ItemID = (uint)costItemNode.ItemID;
                        rewardItem.ItemCount = (uint)costItemNode.ItemCount;
                        key = getKey((byte)rewardItem.ItemType, rewardItem.ItemID);
                        if (itemList.ContainsKey(key))
                        { rewardItem.ItemCount += itemList[key].ItemCount; }
                        itemList[key] = rewardItem;
                    }
                }
            }
        }

        int childCount = ItemGrid.transform.childCount;
        // Children are destroyed from the last index down, and the grid is then refilled with one
        // item head per preview entry.
        for (int i = childCount - 1; i > -1; --i)
        {
            GameObject go = ItemGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        foreach (KeyValuePair<int, RewardItems> kvp in itemList)
        {
            RewardItems rewardItem = kvp.Value;
            GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemGrid.transform,
                        (GameItemType)(rewardItem.ItemType),
                        (int)rewardItem.ItemID,
                        (int)rewardItem.ItemCount);
            itemHead.SetActive(true);
            itemHead.transform.localScale = Vector3.one * 0.8f;
            itemHead.transform.localPosition = Vector3.zero;
            // Each head gets a drag-scroll component aimed at the reward scroll view, so dragging
            // on a head scrolls the preview.
            UIDragScrollView dragView = itemHead.AddComponent<UIDragScrollView>();
            dragView.scrollView = ItemScrollView;
        }
        ItemGrid.repositionNow = true;
        ItemGrid.Reposition();
    }

    private int getKey(byte itemType, uint itemID)
    {
        // Packs type and ID into one int: type 4 with ID 1201 gives 40001201; keys stay distinct
        // only while item IDs are below 10000000.
        int key = itemType * 10000000 + (int)itemID;
        return key;
    }

    private int getKey(RewardItems rewardItem)
    {
        int key = rewardItem.ItemType * 10000000 + (int)rewardItem.ItemID;
        return key;
    }

    /// <summary>
    /// Toggles one book: a selected book is removed, an unselected one is added unless MAX_COUNT is
    /// reached, in which case a notice shows and nothing is refreshed.
    /// </summary>
    public void TiLianItemOnClickCallBack(UITieJiangPuTiLianItemComponent component)
    {
        ulong key = component.mbp.MentalID;
        if (dictSelectedMental.ContainsKey(key))
        {
            dictSelectedMental.Remove(key);
        }
        else
        {
            if (dictSelectedMental.Count >= MAX_COUNT)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1417).Name, MAX_COUNT));
                return;
            }
            else
            {
                dictSelectedMental[key] = component.mbp;
            }
        }

        UpdateTiLianRewardView();
        UpdatePanelView();

    }

    /// <summary>
    /// Fills free slots with unselected books in list order until MAX_COUNT is reached. With
    /// MAX_COUNT 3, one book already selected and five in the list, the first two unselected books
    /// are added. Returns true only if at least one book was added.
    /// </summary>
    public bool AutoAddEquip()
    {
        bool selected = false;
        for (int i = 0; i < listMental.Count; i++)
        {
            MentalBookProperty mbp = listMental[i];
            if (!dictSelectedMental.ContainsKey(mbp.MentalID))
            {
                dictSelectedMental[mbp.MentalID] = mbp;
                selected = true;
                if (dictSelectedMental.Count >= MAX_COUNT) break;
            }
        }
        return selected;
    }

    private void AddBtnOnClick(GameObject go)
    {
        // A full selection is reported before auto-adding, so the text-1415 notice below covers
        // only the case of no unselected books left.
        if (dictSelectedMental.Count >= MAX_COUNT)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1417).Name, MAX_COUNT));
            return;
        }
        if (AutoAddEquip())
        {
            UpdatePanelView();
            UpdateTiLianRewardView();
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1415).Name, MAX_COUNT));
        }
    }

    /// <summary>
    /// Selects or clears every book of the given rank; selecting stops adding at MAX_COUNT.
    /// </summary>
    public void OnChooseCallBack(bool selected, int rank)
    {
        for (int i = 0; i < listMental.Count; i++)
        {
            MentalBookProperty mbp = listMental[i];
            MentalBookStruct mbp_template = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
            if (mbp_template.MentalRankValue == rank)
            {
                if (selected)
                {
                    // Selection still respects MAX_COUNT, so with a limit of 3 only the first
                    // three books of the rank not yet selected are added, in list order.
                    if (!dictSelectedMental.ContainsKey(mbp.MentalID) && dictSelectedMental.Count < MAX_COUNT)
                    {
                        dictSelectedMental[mbp.MentalID] = mbp;
                    }
                }
                else
                {
                    if (dictSelectedMental.ContainsKey(mbp.MentalID))
                    {
                        dictSelectedMental.Remove(mbp.MentalID);
                    }
                }
            }
        }
        // Re-sorting after the change moves selected books to the front, and the drag panel is
        // rebound with the new order.
        listMental.Sort(SortByRank);
        dragPanel.Begin<MentalBookProperty>(listMental, _OnRefreshMentalCallbackNew, 3);
        UpdatePanelView();
        UpdateTiLianRewardView();
    }

    private int SortByRank(MentalBookProperty a, MentalBookProperty b)
    {
        MentalBookStruct es1 = ViSealedDB<MentalBookStruct>.Data(a.TemplateID);
        MentalBookStruct es2 = ViSealedDB<MentalBookStruct>.Data(b.TemplateID);
        int rank1 = es1.MentalRankValue;
        // Unselected books get 10000 added to their rank, so all selected books sort first, and
        // each group is ordered by ascending rank value.
        if (!dictSelectedMental.ContainsKey((uint)a.MentalID)) rank1 += 10000;
        int rank2 = es2.MentalRankValue;
        if (!dictSelectedMental.ContainsKey((uint)b.MentalID)) rank2 += 10000;

        if (rank1 > rank2)
        {
            return 1;
        }
        else if (rank1 < rank2)
        {
            return -1;
        }
        return 0;
    }

    private void ChooseBtnOnClick(GameObject go)
    {
        // Opens the chooser as a child window and hands it this panel, which it uses to call back
        // OnChooseCallBack.
        AllWndInstance.Instance.UITieJiangPuWndInstance.PopChild(global::WndModuleDefine.WNDMODULE.WND_EQUIP_DECOMPOSE_CHOOSE);
        AllWndInstance.Instance.UIEquipDecomposeChooseWndInstance.SetData(this);
    }

    private void TiLianBtnOnClick(GameObject go)
    {
        // An empty selection shows a notice and sends nothing.
        if (dictSelectedMental.Count == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1419).Name);
            return;
        }
        List<ulong> list = new List<ulong>();
        foreach (KeyValuePair<ulong, MentalBookProperty> kvp in dictSelectedMental)
        {
            list.Add(kvp.Value.MentalID);
        }
        PlayerCellInvoker.PlayerRequestMentalMelt(Player.LocalPlayer, list);
        // The request only sends the IDs; the reward effect runs when OnResponeMentalMeltSuccess
        // is called, while the 3-second waiting window covers the round trip.
        UIWaitingResponseWnd.OpenResponseWnd(3f);
    }

    private void UpdatePanelView()
    {
        // Repaints the selection marks of the list items that currently exist under the drag
        // panel.
        UITieJiangPuTiLianItemComponent[] list = dragPanel.Gc.GetComponentsInChildren<UITieJiangPuTiLianItemComponent>();

        foreach (UITieJiangPuTiLianItemComponent uiStealItemScript in list)
        {
            uiStealItemScript.UpdateSelectView();
        }
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }
}
