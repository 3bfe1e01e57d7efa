/*
 * Runs the equipment breakdown panel. It lists the pieces that can be broken down and lets the
 * player pick up to MAX_COUNT of them by single clicks, the add button or a rank filter. It
 * previews the combined return and sends the picked IDs in one melt request.
 * CurrentFenJieEquipList holds the picks and is the state every handler edits. After each edit,
 * UpdateFenJieRewardView rebuilds itemList and the preview grid, and UpdatePanelView redraws the
 * row marks. On success the saved itemList is shown as the reward, and the view is rebuilt a
 * second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITieJiangFenJiePanelComponent : MonoBehaviour
{
    private UIDragPanelOptimise dragPanel;
    private GameObject Grid;

    private GameObject AddBtn;
    private GameObject FenJieBtn;
    private GameObject ChooseBtn;

    private UIScrollView ItemScrollView;
    private UIGrid ItemGrid;
    private GameObject ItemPrefab;

    private GameObject TipContainer;

    /// <summary>
    /// Candidates shown in the drag panel, in display order; replaced by each initEquipListView and
    /// re-sorted by OnChooseCallBack.
    /// </summary>
    private List<ReceiveDataEquipProperty> EquipPropertyList = new List<ReceiveDataEquipProperty>();
    /// <summary>
    /// Keyed by EquipID, so a piece can be in the selection at most once; every single add checks
    /// its count against MAX_COUNT first.
    /// </summary>
    public Dictionary<ulong, ReceiveDataEquipProperty> CurrentFenJieEquipList = new Dictionary<ulong,ReceiveDataEquipProperty>();

    /// <summary>
    /// Preview of what breaking down the current picks returns; equal items from several pieces
    /// merge into one entry whose counts are summed.
    /// </summary>
    private Dictionary<int, RewardItems> itemList = new Dictionary<int,RewardItems>();

    /// <summary>
    /// Static, so one value is shared by every instance; init replaces the default of 3 with the
    /// configured limit.
    /// </summary>
    private static int MAX_COUNT = 3;

    /// <summary>
    /// Must run once before any other call, because the handlers use the child objects it looks up
    /// by path and the button wiring it sets up.
    /// </summary>
    public void init()
    {
        dragPanel = transform.Find("Container/ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("Container/ScrollView/Grid").gameObject;

        ItemScrollView = transform.Find("Container/ItemScrollView").GetComponent<UIScrollView>();
        ItemGrid = transform.Find("Container/ItemScrollView/Grid").GetComponent<UIGrid>();
        ItemPrefab = transform.Find("Container/ItemScrollView/ItemPrefab").gameObject;

        ChooseBtn = transform.Find("Container/ChooseBtn").gameObject;

        TipContainer = transform.Find("Container/TipContainer").gameObject;

        AddBtn = transform.Find("AddBtn").gameObject;
        FenJieBtn  = transform.Find("FenJieBtn").gameObject;

        MAX_COUNT = ConstValue.EQUIP_DECOMPOSE_MAX_COUNT.Value;

        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(AddBtn).onClick = AddBtnOnClick;
        UIEventListener.Get(FenJieBtn).onClick = FenJieBtnOnClick;
        UIEventListener.Get(ChooseBtn).onClick = ChooseBtnOnClick;
        
    }

    public void RemoveEventListener()
    {
    }

    /// <summary>
    /// Visibility is set first because initView does nothing when the panel ends up inactive;
    /// hiding therefore keeps the old selection until the next show.
    /// </summary>
    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);

        initView();
    }

    /// <summary>
    /// itemList still holds the preview built from the picks that were sent, so it is copied out as
    /// the reward and then cleared. Nothing is shown when the panel is inactive or the copy is
    /// empty.
    /// </summary>
    public void OnResponeEquipMeltSuccess()
    {
        if(gameObject.activeInHierarchy)
        {
            List<RewardItems> rewardItems = new List<RewardItems>();
            foreach (var kvp in itemList)
            {
                rewardItems.Add(kvp.Value);
            }
            itemList.Clear();
            if (rewardItems.Count > 0)
            {
                // Stopping running coroutines keeps an earlier reward effect from running its
                // delayed initView on top of this one.
                StopAllCoroutines();
                StartCoroutine(FenJieEndEffect(rewardItems));
            }

        }
    }

    IEnumerator FenJieStartEffect()
    {
        yield return null;
    }

    /// <summary>
    /// Opens the reward window with the given items, waits one second, then rebuilds the list from
    /// GetFenJieEquipList, which also empties the selection.
    /// </summary>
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
            initEquipListView();
        }
    }

    /// <summary>
    /// The selection is emptied and the preview rebuilt from it before the new candidate list is
    /// bound, so the preview grid is cleared even when the list comes back empty.
    /// </summary>
    private void initEquipListView()
    {
        CurrentFenJieEquipList.Clear();
        UpdateFenJieRewardView();

        EquipPropertyList.Clear();
        
        EquipPropertyList = AllWndInstance.Instance.UITieJiangPuWndInstance.GetFenJieEquipList();

        dragPanel.Begin<ReceiveDataEquipProperty>(EquipPropertyList, _OnRefreshItemCallbackNew, 3, 0, 0.0f, null, null, null);

        // The empty-list tip shows only when there is nothing to break down.
        TipContainer.SetActive(EquipPropertyList.Count == 0);
    }

    /// <summary>
    /// Called by the drag panel for each row it fills. A row object may come back with its
    /// component already attached, so the component is added and tied to this panel only once, and
    /// later calls only swap its data.
    /// </summary>
    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        ReceiveDataEquipProperty receiveDataEquipProperty = (ReceiveDataEquipProperty)dataElement;
        UITieJiangPuFenJieItemComponent component = go.GetComponent<UITieJiangPuFenJieItemComponent>();
        if (component == null)
        {
            component = go.AddComponent<UITieJiangPuFenJieItemComponent>();
            component.init(this);
        }

        component.SetData(receiveDataEquipProperty);
    }

    /// <summary>
    /// Toggles one piece in or out of the selection with the same cap and notice as a row click,
    /// but redraws only the preview, not the rows' selection marks.
    /// </summary>
    public void SetDefaultData(ReceiveDataEquipProperty receiveDataEquipProperty)
    {
        if(CurrentFenJieEquipList.ContainsKey(receiveDataEquipProperty.EquipID.Value))
        {
            CurrentFenJieEquipList.Remove(receiveDataEquipProperty.EquipID.Value);
        }
        else
        {
            // Adding is refused once the cap is reached; with MAX_COUNT 3 and three picks, a
            // fourth add only shows the limit notice. Removal is never blocked.
            if (CurrentFenJieEquipList.Count >= MAX_COUNT)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1417).Name, MAX_COUNT));
                return;
            }

            CurrentFenJieEquipList[receiveDataEquipProperty.EquipID.Value] = receiveDataEquipProperty;
        }

        UpdateFenJieRewardView();
    }

    /// <summary>
    /// Row click handler: toggles the row's piece, then refreshes the preview and every visible
    /// row's mark.
    /// </summary>
    public void FenJieItemOnClickCallBack(UITieJiangPuFenJieItemComponent component)
    {
        ReceiveDataEquipProperty receiveDataEquipProperty = component.receiveDataEquipProperty;

        if (CurrentFenJieEquipList.ContainsKey(receiveDataEquipProperty.EquipID.Value))
        {
            CurrentFenJieEquipList.Remove(receiveDataEquipProperty.EquipID.Value);
        }
        else
        {
            if (CurrentFenJieEquipList.Count >= MAX_COUNT)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1417).Name, MAX_COUNT));
                return;
            }

            CurrentFenJieEquipList[receiveDataEquipProperty.EquipID.Value] = receiveDataEquipProperty;
        }

        UpdateFenJieRewardView();

        UpdatePanelView();
    }

    /// <summary>
    /// Fills free slots from the candidates in list order, skipping pieces already picked, and
    /// stops at MAX_COUNT. With MAX_COUNT 3, one pick and five candidates, the first two unpicked
    /// ones are added. Returns whether anything was added and redraws nothing itself.
    /// </summary>
    public bool AutoAddEquip()
    {
        bool changed = false;
        for (int i = 0; i < EquipPropertyList.Count; i++ )
        {
            ReceiveDataEquipProperty receiveDataEquipProperty = EquipPropertyList[i];

            if (!CurrentFenJieEquipList.ContainsKey(receiveDataEquipProperty.EquipID.Value))
            {
                CurrentFenJieEquipList[receiveDataEquipProperty.EquipID.Value] = receiveDataEquipProperty;
                changed = true;
                if (CurrentFenJieEquipList.Count >= MAX_COUNT)
                    break;
            }
        }

        return changed;
    }

    /// <summary>
    /// The cap is checked before AutoAddEquip so a full selection gets the limit notice. A false
    /// result then means every candidate was already picked or the list is empty, which gets its
    /// own notice.
    /// </summary>
    void AddBtnOnClick(GameObject go)
    {
        if (CurrentFenJieEquipList.Count >= MAX_COUNT)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1417).Name, MAX_COUNT));
            return;
        }

        bool changed = AutoAddEquip();

        if(changed == false)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1409).Name, MAX_COUNT));
            return;
        }
        UpdatePanelView();
        UpdateFenJieRewardView();
    }

    /// <summary>
    /// Selecting by rank stops adding at MAX_COUNT, the same limit that single clicks enforce.
    /// </summary>
    public void OnChooseCallBack(bool selected, int rank)
    {
        for (int i = 0; i < EquipPropertyList.Count; i++)
        {
            ReceiveDataEquipProperty receiveDataEquipProperty = EquipPropertyList[i];
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);

            if (equipStruct.EquipRankValue== rank)
            {
                if (selected == true)
                {
                    if (!CurrentFenJieEquipList.ContainsKey(receiveDataEquipProperty.EquipID.Value) && CurrentFenJieEquipList.Count < MAX_COUNT)
                    {
                        CurrentFenJieEquipList[receiveDataEquipProperty.EquipID.Value] = receiveDataEquipProperty;
                    }
                }
                else
                {
                    if (CurrentFenJieEquipList.ContainsKey(receiveDataEquipProperty.EquipID.Value))
                    {
                        CurrentFenJieEquipList.Remove(receiveDataEquipProperty.EquipID.Value);
                    }
                }
            }
        }
        // Sorting after the change moves the picks to the front, and rebinding the drag panel
        // shows the new order.
        EquipPropertyList.Sort(SortFenJieEquip);
        dragPanel.Begin<ReceiveDataEquipProperty>(EquipPropertyList, _OnRefreshItemCallbackNew, 3, 0, 0.0f, null, null, null);

        UpdatePanelView();
        UpdateFenJieRewardView();
    }

    /// <summary>
    /// Orders ascending by rank * 1000 - EquipSuitID, plus 10000 for an unpicked piece, so picks
    /// come first, then lower rank, then higher suit ID. A picked piece of rank 2 and suit 5 scores
    /// 1995 and sorts before an unpicked rank 1, suit 3 piece, which scores 10997.
    /// </summary>
    int SortFenJieEquip(ReceiveDataEquipProperty a, ReceiveDataEquipProperty b)
    {
        EquipStruct aEquipStruct = ViSealedDB<EquipStruct>.Data(a.TemplateID.Value);
        EquipStruct bEquipStruct = ViSealedDB<EquipStruct>.Data(b.TemplateID.Value);

        int aPri = aEquipStruct.EquipRankValue * 1000 - aEquipStruct.EquipSuitID;
        if (!CurrentFenJieEquipList.ContainsKey(a.EquipID.Value))
        {
            aPri+=10000;
        }

        int bPri = bEquipStruct.EquipRankValue * 1000 - bEquipStruct.EquipSuitID;
        if (!CurrentFenJieEquipList.ContainsKey(b.EquipID.Value))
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
    /// Opens the rank choose window and hands it this panel as the target of its choices.
    /// </summary>
    void ChooseBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UITieJiangPuWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_EQUIP_DECOMPOSE_CHOOSE);
        AllWndInstance.Instance.UIEquipDecomposeChooseWndInstance.SetData(this);
    }


    /// <summary>
    /// An empty selection only gets a notice. Otherwise every picked EquipID goes out in one melt
    /// request, and the waiting window opens. The selection and itemList are left as they are, so
    /// the reward OnResponeEquipMeltSuccess later shows matches what was sent.
    /// </summary>
    void FenJieBtnOnClick(GameObject go)
    {
        if(CurrentFenJieEquipList.Count<=0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1418).Name);
            return;
        }

        List<ulong> equipIDs = new List<ulong>();
        foreach (var kvp in CurrentFenJieEquipList)
        {
            equipIDs.Add(kvp.Value.EquipID.Value);
        }
        PlayerCellInvoker.PlayerRequestEquipMelt(Player.LocalPlayer, equipIDs, 1);

        UIWaitingResponseWnd.OpenResponseWnd();
    }

    /// <summary>
    /// Rebuilds itemList from scratch for the current picks and then recreates the grid. Each piece
    /// adds its gold cost, the star items its star levels consumed, exp items for its upgrades, and
    /// the piece itself, all merged by key. Two picks costing 100 and 50 gold give one gold entry
    /// of 150.
    /// </summary>
    void UpdateFenJieRewardView()
    {
        itemList.Clear();
        foreach (var kvp in CurrentFenJieEquipList)
        {
            EquipProperty equipProperty = (EquipProperty)kvp.Value;
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID);
            RewardItems rewardItemMelt;

            int key = 0;

            if (equipProperty.GoldCost > 0)
            {
                rewardItemMelt = new RewardItems();
                rewardItemMelt.ItemType = (int)GameItemType.GAME_ITEM_TYPE_ITEM;
                rewardItemMelt.ItemID = (uint)VirtualItemID.GAME_ITEM_ID_GOLD;
                rewardItemMelt.ItemCount = equipProperty.GoldCost;
                // Packs type and ID into one int key: type 2 with ID 5 gives 20000005, so an item
                // and an equip sharing an ID stay separate.
                key = rewardItemMelt.ItemType * 10000000 + (int)rewardItemMelt.ItemID;

                if (itemList.ContainsKey(key))
                {
                    rewardItemMelt.ItemCount += (itemList[key]).ItemCount;
                }

                itemList[key] = rewardItemMelt;
            }

            // For every star level already reached, that level's star-up costs come back. Each
            // needed node maps to the first STAR item whose effect value equals the piece's
            // position type and whose rank equals the node's rank.
            if(equipProperty.StarLevel > 0)
            {
                for (int i = 0; i < equipProperty.StarLevel; i++)
                {
                    EquipStarStruct equipStar = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct((int)equipProperty.TemplateID, i);

                    for (int j = 0; j < equipStar.UpgradeNeedNodeList.Length; j++)
                    {
                         EquipStarStruct.UpgradeNeedNode upgradeNeedNode = equipStar.UpgradeNeedNodeList[j];
                         if (upgradeNeedNode.NeedCount > 0)
                         {
                             int itemID = 0;
                             // Linear scan over every item template for each node; if nothing
                             // matches, itemID stays 0 and that node adds nothing.
                             for (int d = 0; d < ViSealedDB<ItemStruct>.Datas.Count; d++)
                             {
                                 ItemStruct star = ViSealedDB<ItemStruct>.Datas[d];
                                 if ((star.m_ItemType.Value == (uint)ItemsType.STAR) && (star.m_EffectValue == equipStruct.EquipPositionType.Value) && (star.m_ItemRank == upgradeNeedNode.NeedRank))
                                 {
                                     itemID = star.ID;
                                     break;
                                 }
                             }

                             if (itemID > 0)
                             {
                                 rewardItemMelt = new RewardItems();
                                 rewardItemMelt.ItemType = (int)GameItemType.GAME_ITEM_TYPE_ITEM;
                                 rewardItemMelt.ItemID = (uint)itemID;
                                 rewardItemMelt.ItemCount = (uint)upgradeNeedNode.NeedCount;
                                 key = rewardItemMelt.ItemType * 10000000 + (int)rewardItemMelt.ItemID;

                                 if (itemList.ContainsKey(key))
                                 {
                                     rewardItemMelt.ItemCount += (itemList[key]).ItemCount;
                                 }

                                 itemList[key] = rewardItemMelt;
                             }
                         }
                    }
                }

                
            }

            // The total is the current exp plus the NeedExp of every upgrade level already passed.
            // It is then paid back greedily in exp items, from the highest i down to 2.
            if(equipProperty.UpgradeLevel > 0 || equipProperty.UpgradeExp > 0)
            {
                int exp = equipProperty.UpgradeExp;
                for (int i = 0; i < equipProperty.UpgradeLevel; i++)
                {
                    EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)equipProperty.TemplateID, i);

                    exp += equipUpgradeStruct.NeedExp;
                }

                // Each item takes as many whole units as fit and passes on the remainder. With 250
                // exp and effect values 100 then 30, this gives two of the first item, leaving 50,
                // then one of the second, leaving 20. Exp below the last value yields nothing.
                for (int i = 6; i > 1; i--)
                {
                    ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(599+i);
                    // Templates with no effect value are skipped, which also keeps the division
                    // and modulo below from dividing by zero.
                    if (itemStruct.m_EffectValue > 0)
                    {
                        int count = exp / itemStruct.m_EffectValue;
                        if (count > 0)
                        {
                            rewardItemMelt = new RewardItems();
                            rewardItemMelt.ItemType = (int)GameItemType.GAME_ITEM_TYPE_ITEM;
                            rewardItemMelt.ItemID = (uint)itemStruct.ID;
                            rewardItemMelt.ItemCount = (uint)count;
                            int itemKey = rewardItemMelt.ItemType * 10000000 + (int)rewardItemMelt.ItemID;

                            // Like the other rewards, counts from several pieces add up under one
                            // key for each exp item.
                            if (itemList.ContainsKey(itemKey))
                            {
                                rewardItemMelt.ItemCount += (itemList[itemKey]).ItemCount;
                            }

                            itemList[itemKey] = rewardItemMelt;
                        }
                        exp = exp % itemStruct.m_EffectValue;
                    }
                }
            }

            // The piece itself is always listed, one per pick, so two picks of the same template
            // merge into a count of 2.
            rewardItemMelt = new RewardItems();
            rewardItemMelt.ItemType = (int)GameItemType.GAME_ITEM_TYPE_EQUIP;
            rewardItemMelt.ItemID = (uint)equipStruct.ID;
            rewardItemMelt.ItemCount = 1;
            key = rewardItemMelt.ItemType * 10000000 + (int)rewardItemMelt.ItemID;

            if (itemList.ContainsKey(key))
            {
                rewardItemMelt.ItemCount += (itemList[key]).ItemCount;
            }

            itemList[key] = rewardItemMelt;
        }

        // Old children are destroyed back to front before new ones are added, so the grid shows
        // exactly the entries of itemList.
        int childCount = ItemGrid.transform.childCount;
        for (int i = childCount - 1; i > -1; i--)
        {
            GameObject childGo = ItemGrid.transform.GetChild (i).gameObject;
            NGUITools.Destroy(childGo);
        }
        foreach (var kvp in itemList)
        {
            GameObject child = NGUITools.AddChild(ItemGrid.gameObject, ItemPrefab);
            child.SetActive(true);

            RewardItems rewardItems = kvp.Value;

            GameObject go;
            if (rewardItems.ItemType == (int)GameItemType.GAME_ITEM_TYPE_EQUIP)
            {
                go = UICommonItemHeadComponent.CreateItemGameObject(child.transform, (GameItemType)rewardItems.ItemType, (int)rewardItems.ItemID, (int)rewardItems.ItemCount, true, true, 0, 0, -1, false, false);
            }
            else
            {
                go = UICommonItemHeadComponent.CreateItemGameObject(child.transform, (GameItemType)rewardItems.ItemType, (int)rewardItems.ItemID, (int)rewardItems.ItemCount, true, true, 0, 0, -1, false, false);
            }
            go.SetActive(true);
            go.transform.localScale = Vector3.one * 0.8f;
            go.transform.localPosition = Vector3.zero;
        }
        
        // Repositioning after every child exists lays out the full set of icons.
        ItemGrid.repositionNow = true;
        ItemGrid.Reposition();
    }

    /// <summary>
    /// Asks each item component under dragPanel.Gc to redraw its selection state.
    /// </summary>
    void UpdatePanelView()
    {
        UITieJiangPuFenJieItemComponent[] components = dragPanel.Gc.GetComponentsInChildren<UITieJiangPuFenJieItemComponent>();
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
