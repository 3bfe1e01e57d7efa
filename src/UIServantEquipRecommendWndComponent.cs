/*
 * Builds a two-pane window of equipment for one servant's equip slot. The left pane recommends a
 * fragment-compose target, and the right pane is a scrolling list of bag equips and compose items.
 * SetData stores the servant and slot, attaches a listener to the local player's equip list, then
 * runs initRecommondView and initEquipListView in that order. The second reads the left pane's
 * active state set by the first to place both panes. Equip-list changes rerun both views, and
 * equipping an item closes the window. The list sorts on a numeric score so the recommended entry
 * comes first.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UIServantEquipRecommendWndComponent : BaseWinPanel {
    /// <summary>
    /// Servant whose slot is being filled; read by every view rebuild and passed to each list cell.
    /// </summary>
    private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    /// <summary>
    /// One-based slot number: initRecommondView indexes HeroEquipList with equipSlot - 1, so slot 1
    /// reads element 0.
    /// </summary>
    private int equipSlot;
    private GameObject BackBtn;
    private GameObject BackBtn2;
    private UIDragPanelOptimise dragPanel;
    private GameObject Grid;
    private UIServantEquipRecommendEquipComponent RecommendEquipComponent;
    private UITrackContainerComponent TrackContainerComponent;
    private GameObject LeftContainer;
    private GameObject RightContainer;
    /// <summary>
    /// Mixed list of ReceiveDataEquipProperty and ReceiveDataItemProperty nodes; it is cleared and
    /// refilled on each rebuild.
    /// </summary>
    private List<ViReceiveDataNode> EquipPropertyList = new List<ViReceiveDataNode>();
    private ViCallback<ViStreamUInt64, ReceiveDataEquipProperty> _EquipCallback
    = new ViCallback<ViStreamUInt64, ReceiveDataEquipProperty>();
    /// <summary>
    /// At most one of the three recommendation fields below drives the left pane; all are reset at
    /// the start of initRecommondView.
    /// </summary>
    private ReceiveDataEquipProperty recommondEquipProperty;
    private ReceiveDataItemProperty recommondComposeEquipProperty;
    private EquipStruct recommondSuiPianEquip;

    /// <summary>
    /// Resolves fixed child paths, so the prefab must keep this hierarchy. The left-pane close
    /// button starts hidden and is only shown when the right pane is empty.
    /// </summary>
    public override void AddReference() {
        base.AddReference();
        BackBtn = transform.Find("AnchorCenter/RightContainer/P_UIPanel/CloseBtn").gameObject;
        BackBtn2 = transform.Find("AnchorCenter/LeftContainer/P_UIPanel/CloseBtn").gameObject;
        BackBtn2.SetActive(false);
        dragPanel = transform.Find("AnchorCenter/RightContainer/ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("AnchorCenter/RightContainer/ScrollView/Grid").gameObject;

        var RecommendGameObject = transform.Find("AnchorCenter/LeftContainer/RecommondEquip").gameObject;
        RecommendEquipComponent = RecommendGameObject.GetComponent<UIServantEquipRecommendEquipComponent>();
        // The sub-component's init runs only when it is added here; an instance already on the
        // prefab is used as found.
        if (RecommendEquipComponent == null)
        {
            RecommendEquipComponent = RecommendGameObject.AddComponent<UIServantEquipRecommendEquipComponent>();
            RecommendEquipComponent.init();
        }
        var trackGameObject = transform.Find("AnchorCenter/LeftContainer/TrackContainer").gameObject;
        TrackContainerComponent = trackGameObject.GetComponent<UITrackContainerComponent>();
        if (TrackContainerComponent == null)
        {
            TrackContainerComponent = trackGameObject.AddComponent<UITrackContainerComponent>();
            TrackContainerComponent.init();
        }
        LeftContainer = transform.Find("AnchorCenter/LeftContainer").gameObject;
        RightContainer = transform.Find("AnchorCenter/RightContainer").gameObject;

        transform.localPosition = new Vector3(0f, 0f, -1000f);

    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(BackBtn2).onClick = _BackBtnOnClick;
        
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Entry point: must be called after AddReference, because the view builders use the resolved
    /// children.
    /// </summary>
    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, int equipSlot) {
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.equipSlot = equipSlot;
        addPropertyListener();
        initRecommondView();
        initEquipListView();
    }

    public void UpdateView()
    {
    }
    private void addPropertyListener()
    {
        // Removing first means a repeated SetData call ends the earlier attachment instead of
        // adding a second handler.
        removePropertyListener();
        Player.LocalPlayer.Property.EquipPropertyList.UpdateArrayCallbackList.Attach(_EquipCallback, _OnEquipListUpdate);
    }
    private void removePropertyListener()
    {
        _EquipCallback.End();
    }
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        removePropertyListener();
        // Passing true also reaches cells on inactive objects, so hidden cells detach their
        // listeners too.
        var childs = Grid.GetComponentsInChildren < UIServantEquipRecommendItemComponent >(true);
        foreach (var child in childs)
        {
            child.RemoveEventListener();
        }
    }

    /// <summary>
    /// INSERT, UPDATE and OTHER rebuild both panes. DELETE and SWAP are ignored. SET closes the
    /// window once the changed equip has a hero (EquipHero &gt; 0), which means the slot was just
    /// filled.
    /// </summary>
    public void _OnEquipListUpdate(uint eventID, ViStreamUInt64 id, ReceiveDataEquipProperty node)
    {
        switch ((ViDataArrayOperator)eventID)
        {
            case ViDataArrayOperator.DATA_ARRAY_OPERATOR_INSERT:
            case ViDataArrayOperator.DATA_ARRAY_OPERATOR_UPDATE:
            case ViDataArrayOperator.DATA_ARRAY_OPERATOR_OTHER:
                initRecommondView();
                initEquipListView();
                break;
            case ViDataArrayOperator.DATA_ARRAY_OPERATOR_DELETE:
            case ViDataArrayOperator.DATA_ARRAY_OPERATOR_SWAP:
                break;
            case ViDataArrayOperator.DATA_ARRAY_OPERATOR_SET:
                if (node.EquipHero.Value > 0) {
                    _BackBtnOnClick();
                    break;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Finds the best upgrade for the slot: the equipped star counts only if the equip is from the
    /// hero's own suit. A better bag equip or compose item hides the left pane, because the right
    /// list already marks it. Only when neither exists is a fragment target asked for.
    /// </summary>
    private void initRecommondView() {
        recommondEquipProperty = null;
        recommondComposeEquipProperty = null;
        recommondSuiPianEquip = null;
        RecommendEquipComponent.gameObject.SetActive(false);
        TrackContainerComponent.gameObject.SetActive(false);
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID.Value);
        int equipSuitId = ConstValue.DefinitionTypeEquipSuit.Value[heroStruct.DefinitionType];
        int equipedStar = 0;

        // A zero EquipID means the slot is empty, so equipedStar stays 0 and any matching bag
        // equip counts as better.
        uint id = (uint)servantInPlayerProperty.HeroEquipList[equipSlot - 1].EquipID.Value;
        if (id > 0) {
            ReceiveDataEquipProperty equipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById(id);
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID.Value);
            if (equipStruct.EquipSuitID == equipSuitId) {
                equipedStar = equipStruct.EquipRankValue;
            } 
        }
        
        // Star 5 is treated as the top rank, so nothing is recommended and the left pane hides.
        if (equipedStar == 5) {
            LeftContainer.SetActive(false);
            return;
        }

        int rank = equipedStar;
        //search from bag
        List<ReceiveDataEquipProperty> list = AllWndInstance.Instance.UIServantWndInstance.GetNotEquipListFromBagByType(equipSlot, equipSuitId);
        if (list.Count > 0) {
            // The strict > keeps the first item of the highest rank. Example: equipped rank 2 and
            // bag ranks 3, 4, 4 give rank 4 and the first rank-4 item.
            for (int i = 0; i < list.Count; i++)
            {
                EquipStruct itemStruct = ViSealedDB<EquipStruct>.Data(list[i].TemplateID.Value);
                if (itemStruct.EquipSuitID == equipSuitId && itemStruct.EquipRankValue > rank)
                {
                    rank = itemStruct.EquipRankValue;
                    recommondEquipProperty = list[i];
                }
            }
        }

        //search from composeEquip
        int compose_rank = rank;
        List<ReceiveDataItemProperty> list_compose = AllWndInstance.Instance.UIServantEquipRecommendInstance.GetComposeEquipListByType(equipSlot, equipSuitId);
        if (list_compose.Count > 0) {
            for (int i = 0; i < list_compose.Count; i++) {
                ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(list_compose[i].TemplateID.Value);
                EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
                if (equipStruct.EquipRankValue > compose_rank)
                {
                    compose_rank = equipStruct.EquipRankValue;
                    recommondComposeEquipProperty = list_compose[i];
                }
            }
        }

        if (recommondEquipProperty != null || recommondComposeEquipProperty != null) {
            LeftContainer.SetActive(false);
            return;
        } else {
            recommondSuiPianEquip = AllWndInstance.Instance.UIServantEquipRecommendInstance.RecommondEquip(servantInPlayerProperty.TemplateID.Value, equipSlot, equipedStar);
            if (recommondSuiPianEquip != null) {
                RecommendEquipComponent.SetData(servantInPlayerProperty, recommondSuiPianEquip, equipSlot);
                RecommendEquipComponent.gameObject.SetActive(true);
                LeftContainer.SetActive(true);

                // Uses only the first compose requirement and needs at least one entry. A positive
                // item ID tracks where that item drops; otherwise the tracker shows drop sources
                // of the equip itself.
                int itemid = recommondSuiPianEquip.ComposeNeedList[0].ItemID.Value;
                int needCount = recommondSuiPianEquip.ComposeNeedList[0].NeedCount;
                if (itemid > 0) {
                    TrackContainerComponent.gameObject.SetActive(true);
                    TrackContainerComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemid, _GetController());
                } else {
                    TrackContainerComponent.gameObject.SetActive(true);
                    TrackContainerComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, recommondSuiPianEquip.ID, _GetController());
                }
            } else {
                LeftContainer.SetActive(false);
                return;
            }
        }
    }
    /// <summary>
    /// Must run after initRecommondView: it sorts with the recommendation fields and lays out from
    /// LeftContainer.activeSelf.
    /// </summary>
    private void initEquipListView()
    {
        EquipPropertyList.Clear();
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID.Value);
        int equipSuitId = ConstValue.DefinitionTypeEquipSuit.Value[heroStruct.DefinitionType];
        
        EquipPropertyList.AddRange(AllWndInstance.Instance.UIServantWndInstance.GetEquipListFromBagByType(equipSlot, equipSuitId).ToArray());
        EquipPropertyList.AddRange(AllWndInstance.Instance.UIServantEquipRecommendInstance.GetComposeEquipListByType(equipSlot, equipSuitId).ToArray());
        EquipPropertyList.Sort(SortItemShow);
        // Stops any pending InitDragPanel so an older coroutine can't reposition the grid after
        // this rebuild.
        StopAllCoroutines();

        StartCoroutine(InitDragPanel(EquipPropertyList));
        // Left pane hidden: the list shifts 200 left to take the centre. Left pane shown with an
        // empty list: the list hides, the left close button appears, and the left pane shifts 200
        // right. Otherwise the list sits at the origin beside the left pane.
        if (LeftContainer.activeSelf == false) {
            RightContainer.SetActive(true);
            RightContainer.transform.localPosition = Vector3.zero - new Vector3(200f,0f,0f);
        } else {
            if (EquipPropertyList.Count == 0) {
                RightContainer.SetActive(false);
                BackBtn2.SetActive(true);
                LeftContainer.transform.localPosition = Vector3.zero + new Vector3(200f, 0f, 0f);
            } else {
                RightContainer.SetActive(true);
                RightContainer.transform.localPosition = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// Waits one frame after Begin before setting the grid's y to 144, so the value is applied
    /// after that frame instead of at Begin.
    /// </summary>
    private IEnumerator InitDragPanel(List<ViReceiveDataNode> list)
    {
        dragPanel.Begin(list, _OnRefreshItemCallbackNew, 3, 0, 0,null,null,null,true);
        yield return null;        
        Grid.gameObject.transform.localPosition = new Vector3(Grid.gameObject.transform.localPosition.x, 144f, Grid.gameObject.transform.localPosition.z);
        yield return null;        
    }
    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ViReceiveDataNode node = (ViReceiveDataNode)dataElement;
        UIServantEquipRecommendItemComponent itemComponent = go.GetComponent<UIServantEquipRecommendItemComponent>();
        if (itemComponent == null)
        {
            itemComponent = go.AddComponent<UIServantEquipRecommendItemComponent>();
            itemComponent.init();
        }
        bool isRecommond = false;
        // Only index 0 is checked, because SortValue gives the recommended entry the top score.
        // The bag recommendation wins over the compose one when both are set.
        if (index == 0) {
            if (recommondEquipProperty != null) {
                if (node as ReceiveDataEquipProperty != null && (node as ReceiveDataEquipProperty).EquipID.Value == recommondEquipProperty.EquipID.Value) {
                    isRecommond = true;
                }
            } else if (recommondComposeEquipProperty != null) {
                if (node as ReceiveDataItemProperty != null && (node as ReceiveDataItemProperty).ID.Value == recommondComposeEquipProperty.ID.Value) {
                    isRecommond = true;
                }
            }
        }
        itemComponent.SetData(servantInPlayerProperty, node, equipSlot, isRecommond);
    }

    public void _BackBtnOnClick(GameObject go = null)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonSoundName.UI_TANCHUGUANBI], 150, 1.0f);
        _GetController().GetParent().Back();
    }
    
    /// <summary>
    /// Descending order: a higher SortValue returns -1 and so comes first.
    /// </summary>
    private int SortItemShow(ViReceiveDataNode a, ViReceiveDataNode b) {
        int sortValue1 = SortValue(a);
        int sortValue2 = SortValue(b);
        if (sortValue1 > sortValue2) {
            return -1;
        }else if (sortValue1 < sortValue2) {
            return 1;
        } else {
            return 0;
        }
    }
    /// <summary>
    /// Score: equipped equips get -21474836 and sink to the end. Unequipped equips get rank ×
    /// 2147483 plus fight power, and +214748364 if recommended. Compose items get 21474836, plus 1
    /// if recommended. Example: an unequipped rank-3 equip with 1000 fight power scores 6443449,
    /// below any compose item.
    /// </summary>
    private int SortValue(ViReceiveDataNode property) {
        int value = 0;
        if (property as ReceiveDataEquipProperty != null) {
            if ((property as ReceiveDataEquipProperty).EquipHero.Value > 0) {
                value -= 21474836;
            } else {
                EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data((property as ReceiveDataEquipProperty).TemplateID.Value);
                value += equipStruct.EquipRankValue * 2147483;
                value += (int)((property as ReceiveDataEquipProperty).FightPower.Value);
                if (recommondEquipProperty != null && ((property as ReceiveDataEquipProperty).EquipID == recommondEquipProperty.EquipID)) {
                    value += 214748364;//推荐
                }
            }
        } else if (property as ReceiveDataItemProperty != null) {
            value += 21474836;
            if (recommondComposeEquipProperty != null && (property as ReceiveDataItemProperty).ID.Value == recommondComposeEquipProperty.ID.Value) {
                value += 1;
            }
        }
        return value;
    }
}
