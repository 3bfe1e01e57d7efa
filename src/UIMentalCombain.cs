/*
 * Drives a two-mode panel over the local player's mental books: in combine mode the user fills
 * COMBINE_NEED_COUNT slots with books of one rank and asks the server to compose them for a JinBi
 * cost, and in transition mode the user picks one book and asks the server to change it for a
 * YuanBao cost. SetData builds the mode tabs, and a mode change rebuilds the rank tabs. A rank tab
 * click runs initView, which rebuilds listCurrentMental and clears the selection. Selection lives
 * in dictSelectMental (combine) or selectedData (transition). Server callbacks rebuild the list on
 * change, and on an update with event ID 2 they play the gain effect and open the reward window.
 * AddReference must run before AddEventListener and the state setter, because those use the cached
 * widgets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NGUI window driven by the base panel lifecycle. The widget fields below stay null until
/// AddReference has run once.
/// </summary>
public class UIMentalCombain : BaseWinPanel
{
    private UIButton btnCombine;
    private GameObject btnOneKeyAdd;
    private GameObject CloseBtn;
    private UILabel labelMentalName;
    private UILabel labelMoney;
    private GameObject WidgetCost;

    private GameObject _effectObj;


    private GameObject _mentalGain;

    private UILabel labelMentalCombine;

    private UIButton btnDoTransition;
    private Transform containerCombine;
    private Transform containerTransition;

    private UIMentalCombineItemData _selectedData;

    private UILabel labelTransitionCost;

    private UILabel labelTitle;

    private UIMentalWnd.MentalRankType currentRankType;
    private UIDragPanelOptimise dragPanel;


    /// <summary>
    /// Sized from COMBINE_NEED_COUNT when the panel object is constructed. AddReference fills slot
    /// i with child "UseItem" + i, so an array index, a dictSelectMental key and the number in a
    /// slot's name all refer to the same slot.
    /// </summary>
    private GameObject[] ItemRoot = new GameObject[AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT];

    /// <summary>
    /// Data for the rank shown in the scroll view. initScrollView replaces it with freshly built
    /// objects, so isSelected flags never survive a rebuild.
    /// </summary>
    private List<UIMentalCombineItemData> listCurrentMental = new List<UIMentalCombineItemData>();
    /// <summary>
    /// Holds the single reward entry built in _OnMentalUpdateCallBack; ShowGotEffect passes it to
    /// the reward window about a second later.
    /// </summary>
    private List<RewardItems> listRewardItem = new List<RewardItems>();

    /// <summary>
    /// Slot index to selected book for combine mode. Keys run from 0 to COMBINE_NEED_COUNT - 1, and
    /// a slot's GameObject is active exactly while its key is present.
    /// </summary>
    private Dictionary<int, UIMentalCombineItemData> dictSelectMental = new Dictionary<int, UIMentalCombineItemData>();


    private List<Transform> listCurrentItemTransform = new List<Transform>();

    // ViEvent Handler ---------------------------------------------------
    private ViAsynCallback<ViReceiveDataNode, object> _ItemRefresh = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Fires per changed entry of the mental book list, unlike _ItemRefresh, which reacts to the
    /// list node as a whole.
    /// </summary>
    private ViCallback<ViStreamUInt64, ReceiveDataMentalBookProperty> _MentalCallBack = new ViCallback<ViStreamUInt64, ReceiveDataMentalBookProperty>();

    private ViAsynCallback<ViReceiveDataNode, object> _GoldUpdate = new ViAsynCallback<ViReceiveDataNode, object>();
    //--------------------------------------------------------------------

    private GameObject TipContainer;
    private UILabel TipLabel;

    public enum UI_State
    {
        MentalCombine = 0,
        MentalTransiton = 1,
    }
    private UITabContainerComponent _tabContainerComponent;
    /// <summary>
    /// Starts in combine mode; only the CurrentState setter changes it.
    /// </summary>
    private UI_State _currentState = UI_State.MentalCombine;

    /// <summary>
    /// Shows one container and hides the other, sets the title, then rebuilds the rank tabs. The
    /// rank set differs per mode, so a mode switch always resets the rank tabs and passes the first
    /// rank as the default.
    /// </summary>
    public UIMentalCombain.UI_State CurrentState
    {
        set
        {
            _currentState = value;
            if (_currentState == UI_State.MentalCombine)
            {
                this.containerCombine.gameObject.SetActive(true);
                this.containerTransition.gameObject.SetActive(false);
                this.labelTitle.text = _GetTextName(1628);
            }
            else
            {
                this.containerCombine.gameObject.SetActive(false);
                this.containerTransition.gameObject.SetActive(true);
                this.labelTitle.text = _GetTextName(1629);
            }
            _InitTabContainer();
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Plays the click sound, then returns the parent controller to its previous window.
    /// </summary>
    public void _BackBtnOnClick(GameObject go = null)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
        _GetController().GetParent().Back();
    }

    public override void AddReference()
    {
        // Once the controller reports it is initialized, the widget lookups are skipped, so they
        // happen at most once per controller.
        if (this._GetController() != null && this._GetController().IsInit)
            return;
        base.AddReference();
        this.labelTitle = this.transform.Find("AnchorCenter/MindPower/LabelTitle").GetComponent<UILabel>();


        this.dragPanel = this.transform.Find("AnchorCenter/MindPower/ScrollView").GetComponent<UIDragPanelOptimise>();
        this._effectObj = transform.Find("AnchorCenter/Efect_xinfahecheng").gameObject;
        // The compose effect starts hidden; _showCombineEffect toggles it to replay it.
        NGUITools.SetActive(_effectObj, false);
        this._mentalGain = this.transform.Find("AnchorCenter/Widget_Right/MentalGain").gameObject;
        this.containerCombine = this.transform.Find("AnchorCenter/Widget_Right/Container_Combine");
        this.btnCombine = this.containerCombine.Find("BtnCombine").GetComponent<UIButton>();
        this.btnOneKeyAdd = this.containerCombine.Find("BtnOnekeyAdd").gameObject;
        this.labelMoney = this.containerCombine.Find("Widget_Cost/Label_Cost").GetComponent<UILabel>();
        this.WidgetCost = this.containerCombine.Find("Widget_Cost").gameObject;
        this.labelMentalName = this.containerCombine.Find("Label_Combine_Need").GetComponent<UILabel>();
        this.labelMentalCombine = this._mentalGain.transform.Find("Sprite/Label").GetComponent<UILabel>();

        for (int i = 0; i < ItemRoot.Length; i++)
        {
            // rightItemClick parses the slot index back out of this child name, so renaming the
            // slots breaks slot clicks.
            this.ItemRoot[i] = this.containerCombine.Find("ItemRoot/UseItem" + i).gameObject;
        }

        this.containerTransition = this.transform.Find("AnchorCenter/Widget_Right/Container_Transition");
        this.btnDoTransition = this.containerTransition.Find("BtnTransition").GetComponent<UIButton>();
        this.labelTransitionCost = this.containerTransition.Find("BtnTransition/Label_Cost").GetComponent<UILabel>();
        // Stays empty until selectedData is set to a book with a positive cost.
        this.labelTransitionCost.text = string.Empty;

        TipContainer = transform.Find("AnchorCenter/TipContainer").gameObject;
        TipLabel = TipContainer.transform.Find("TipLabel").GetComponent<UILabel>();
    }
    private void _StateTabOnClick(UITabContainerComponent component, UITabContainerComponent.TabDataStruct tabData)
    {
        component.UpdateTabSelectView(tabData);
        // Mode tabs are built with TabIndex equal to the UI_State value, so 0 maps to combine and
        // 1 maps to transition.
        CurrentState = (UIMentalCombain.UI_State)tabData.TabIndex;
    }
    /// <summary>
    /// Entry point for the tabs, reached through SetData. The mode tab component is added on
    /// demand. Its click handler sets CurrentState, which in turn builds the rank tabs.
    /// </summary>
    private void _InitStateTabContainer()
    {
        GameObject go = transform.Find("AnchorCenter/Widget_Right/StateTabContainer").gameObject;
        _stateTabComponent = go.GetComponent<UITabContainerComponent>();

        if (_stateTabComponent == null)
        {
            _stateTabComponent = go.AddComponent<UITabContainerComponent>();
        }

        _stateTabComponent.init(_StateTabOnClick);

        List<UI_State> codeList = new List<UI_State>();
        codeList.Add(UI_State.MentalCombine);
        codeList.Add(UI_State.MentalTransiton);
        List<UITabContainerComponent.TabDataStruct> listTabData = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < codeList.Count; i++)
        {
            UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
            tabData.SortIndex = (int)codeList[i]; ;
            tabData.TabIndex = (int)codeList[i];
            // Tab label text IDs run from 626 upward by state value: 626 for combine and 627 for
            // transition.
            tabData.TabName = _GetTextName(626 + (int)codeList[i]);
            listTabData.Add(tabData);
        }
        // The initial mode comes from the window instance, so other code can open the panel on the
        // transition tab by setting defaultShowState first.
        _stateTabComponent.SetData(listTabData, (int)AllWndInstance.Instance.MentalCombainWndInstance.defaultShowState);
        // Reset right after use, so later openings fall back to combine unless a caller sets the
        // field again.
        AllWndInstance.Instance.MentalCombainWndInstance.defaultShowState = UI_State.MentalCombine;
    }
    private UITabContainerComponent _stateTabComponent;
    /// <summary>
    /// The rank tab component is created and bound only on the first call; later calls just replace
    /// the tab data.
    /// </summary>
    private void _InitTabContainer()
    {
        if (_tabContainerComponent == null)
        {
            GameObject go = transform.Find("AnchorCenter/P_TabContainer").gameObject;
            _tabContainerComponent = go.GetComponent<UITabContainerComponent>();

            if (_tabContainerComponent == null)
            {
                _tabContainerComponent = go.AddComponent<UITabContainerComponent>();
            }

            _tabContainerComponent.init(_TabOnClick);
        }

        List<UIMentalWnd.MentalRankType> codeList = new List<UIMentalWnd.MentalRankType>();
        if (this._currentState == UI_State.MentalCombine)
        {
            //白、绿、蓝、紫、橙
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_WHITE);
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_GREEN);
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_BLUE);
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_PURPLE);
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_ORANGE);
        }
        else
        {
            //绿、蓝、紫、橙、金
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_GREEN);
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_BLUE);
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_PURPLE);
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_ORANGE);
            // Transition mode has no white tab and adds golden, so its first and default tab is
            // green instead of white.
            codeList.Add(UIMentalWnd.MentalRankType.MENTAL_COLOR_GOLDEN);
        }
        List<UITabContainerComponent.TabDataStruct> listTabData = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < codeList.Count; i++)
        {
            UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
            tabData.SortIndex = (int)codeList[i]; ;
            tabData.TabIndex = (int)codeList[i];
            // Label text ID is 602 plus the rank's numeric value.
            tabData.TabName = _GetTextName(602 + (int)codeList[i]);
            listTabData.Add(tabData);
        }
        _tabContainerComponent.SetData(listTabData, (int)codeList[0]);
    }

    /// <summary>
    /// A rank tab change rebuilds everything for that rank, which drops any combine selection and
    /// clears selectedData.
    /// </summary>
    private void _TabOnClick(UITabContainerComponent component, UITabContainerComponent.TabDataStruct tabData)
    {
        UIMentalWnd.MentalRankType code = (UIMentalWnd.MentalRankType)tabData.TabIndex;
        component.UpdateTabSelectView(tabData);
        currentRankType = code;
        this.initView();
    }

    /// <summary>
    /// Updates the red dot on each rank tab. In combine mode the dot comes from
    /// GetCombineStateByRank for that tab's rank; in transition mode every dot is hidden.
    /// </summary>
    private void UpDateTipView()
    {
        if (_tabContainerComponent != null)
        {
            for (int i = 0; i < _tabContainerComponent.TabItems.Count; i++)
            {
                if (this._currentState == UI_State.MentalCombine)
                {
                    bool result = AllWndInstance.Instance.MentalCombainWndInstance.GetCombineStateByRank(_tabContainerComponent.TabItems[i].Data.TabIndex);
                    _tabContainerComponent.TabItems[i].ShowPoint(result);
                }
                else
                {
                    _tabContainerComponent.TabItems[i].ShowPoint(false);
                }
            }
        }
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        // A list-level change triggers a full rebuild through _OnItemRefresh.
        Player.LocalPlayer.Property.MentalBookPropertyList.CallbackList.Attach(_ItemRefresh, _OnItemRefresh);
        // Per-entry updates arrive in _OnMentalUpdateCallBack, which reacts only to event ID 2.
        Player.LocalPlayer.Property.MentalBookPropertyList.UpdateArrayCallbackList.Attach(this._MentalCallBack, this._OnMentalUpdateCallBack);
        // Gold changes recolor the combine cost label through updateMoneyView.
        Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_GoldUpdate, onGoldUpdate);
        EventDelegate.Set(btnCombine.onClick, Combine);
        UIEventListener.Get(btnOneKeyAdd).onClick = this.onOneKeyAdd;
        for (int i = 0; i < ItemRoot.Length; i++)
        {

            // Every slot shares one handler, which tells the slots apart by their names.
            UIEventListener.Get(ItemRoot[i]).onClick = rightItemClick;
        }
        EventDelegate.Set(btnDoTransition.onClick, doTransition);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Stops a pending ShowGotEffect or initDragPanel, so neither touches the panel after
        // listeners are removed.
        StopAllCoroutines();
        this._ItemRefresh.End();
        this._MentalCallBack.End();
        this._GoldUpdate.End();
        EventDelegate.Remove(btnCombine.onClick, Combine);
        EventDelegate.Remove(btnDoTransition.onClick, doTransition);

    }

    /// <summary>
    /// Marks the book list dirty before building the tabs, so the window instance's cached data is
    /// refreshed for this opening.
    /// </summary>
    public void SetData()
    {
        AllWndInstance.Instance.MentalWndInstance.MarkMentalBookPropertyListAsDirty();
        _InitStateTabContainer();
    }

    private void _OnMentalUpdateCallBack(uint EventID, ViStreamUInt64 key, ReceiveDataMentalBookProperty rcvMBP)
    {
        // Only event ID 2 starts the gain sequence; other event IDs are ignored.
        if (EventID == 2u)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[5], 150, 1);
            _showCombineEffect();

            // The coroutine runs only up to its first wait here. listRewardItem is filled below
            // and is read after more than a second, so the reward window gets the new entry.
            StartCoroutine(ShowGotEffect(rcvMBP));
            listRewardItem.Clear();
            RewardItems rewardItem = new RewardItems();
            rewardItem.ItemID = rcvMBP.TemplateID;
            rewardItem.ItemCount = 1;
            // One reward entry is built: the received template, a count of 1 and item type 4.
            rewardItem.ItemType = 4;
            listRewardItem.Add(rewardItem);
            // Raises the window instance's combine-state flag; UpDateTipView calls
            // GetCombineStateByRank for the tab dots.
            AllWndInstance.Instance.MentalCombainWndInstance.isCombineStateDirty = true;
        }
    }

    /// <summary>
    /// Shows the result and then the reward window. After 0.1 s the gain panel opens. In transition
    /// mode the changed book is matched by MentalID in the current list and made the selection,
    /// which refreshes the cost and the gain view through the selectedData setter; otherwise the
    /// gain view is filled from the received data. After 1 s more the gain panel becomes
    /// click-to-close, the reward window opens and the waiting window opened by Combine or
    /// doTransition is closed.
    /// </summary>
    private IEnumerator ShowGotEffect(ReceiveDataMentalBookProperty rcvMBP)
    {
        yield return new WaitForSeconds(0.1f);

        this.showMentalGain();
        MentalBookStruct mbs = ViSealedDB<MentalBookStruct>.Data(rcvMBP.TemplateID);

        if(_currentState == UI_State.MentalTransiton)
        {
            UIMentalCombineItemData item = getCombineItemData(rcvMBP);
            // A book that is no longer in the current rank list returns null, and then the
            // selection is left unchanged.
            if(item != null)
            {
                getCombineItemData(rcvMBP).isSelected = true;
                selectedData = getCombineItemData(rcvMBP);
            }
        }
        else
        {
            showMentalGain((MentalBookProperty)rcvMBP, mbs);
        }

        yield return new WaitForSeconds(1.0f);
        UIEventListener.Get(_mentalGain).onClick = hideMentalGain;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(listRewardItem, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
        UIWaitingResponseWnd.CloseResponseWnd();
    }

    private void showMentalGain()
    {
        NGUITools.SetActive(_mentalGain, true);
        NGUITools.SetActive(WidgetCost, false);
    }

    /// <summary>
    /// Linear search of the current rank list by MentalID; returns the first match or null.
    /// </summary>
    private UIMentalCombineItemData getCombineItemData(ReceiveDataMentalBookProperty rcvMBP)
    {
        for(int i = 0,imax = listCurrentMental.Count;i<imax;i++)
        {
            if(rcvMBP.MentalID ==  listCurrentMental[i].mentalProperty.MentalID)
            {
                return listCurrentMental[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Counterpart of showMentalGain. It restores the cost widget and puts the rank text back into
    /// labelMentalName, which showMentalGain had replaced with text 922.
    /// </summary>
    private void hideMentalGain(GameObject go)
    {
        NGUITools.SetActive(_mentalGain, false);
        NGUITools.SetActive(WidgetCost, true);
        updateTabLabelView();
    }
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // Stops the same coroutines as RemoveEventListener, for the delete path.
        StopAllCoroutines();
    }
    private void _OnItemRefresh(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        AllWndInstance.Instance.MentalWndInstance.MarkMentalBookPropertyListAsDirty();
        // The dictionary is emptied before initView, so unselectAllMental has no stale entries to
        // reset. The old data objects are dropped anyway when the list is rebuilt.
        dictSelectMental.Clear();
        this.initView();
    }

    private void onGoldUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        updateMoneyView();
    }

    /// <summary>
    /// Order matters: slots are emptied before the list is rebuilt, and selectedData is cleared
    /// last, which disables the transition button and hides the gain panel.
    /// </summary>
    private void initView()
    {
        this.unselectAllMental();
        this.initScrollView();
        this.updateSelectView();
        this.updateTabLabelView();
        this.selectedData = null;
    }

    private void updateSelectView()
    {
        // With no slot filled, the cost reads "0" and its widget is hidden. A non-empty selection
        // only refreshes the amount; hideMentalGain is what shows the widget again.
        if (this.dictSelectMental.Count == 0)
        {
            labelMoney.text = "0";
            NGUITools.SetActive(WidgetCost, false);
            return;
        }
        updateMoneyView();
    }
    /// <summary>
    /// Colors the cost red with NGUI's [ff0000]…[-] markup when JinBi is short. A rank of zero or
    /// below leaves the label as it was.
    /// </summary>
    private void updateMoneyView()
    {
        int rank = (int)currentRankType;
        int needMoney = this.getNeedMoneyByRank(rank);
        if (needMoney >= 0)
        {
            labelMoney.text = this.isMoneyEnough(needMoney) ? string.Format("{0}", needMoney) : string.Format("[ff0000]{0}[-]", needMoney);
        }
    }
    /// <summary>
    /// Ranks are 1-based in the cost table: rank 3, for example, reads
    /// MentalBookComposeCost.Value[2]. A rank of zero or below returns -1, which callers read as no
    /// cost.
    /// </summary>
    private int getNeedMoneyByRank(int rank)
    {
        if (rank > 0)
        {
            return ConstValue.MentalBookComposeCost.Value[rank - 1];
        }
        else
        {
            return -1;
        }
    }
    private bool isMoneyEnough(int needMoney)
    {
        // Compose costs are paid in JinBi; transitions are checked against YuanBao in bCanAfford.
        return Player.LocalPlayer.Property.JinBi.Value >= needMoney;
    }

    private void initScrollView()
    {
        int rank = (int)this.currentRankType;
        listCurrentMental.Clear();
        // GetMentalByRank always returns a new list, so the one cleared above is discarded.
        listCurrentMental = this.GetMentalByRank(rank);
        if (listCurrentMental == null)
        {
            return;
        }
        if (this._currentState == UI_State.MentalCombine)
        {
            // Ascending by strength, which puts level-1 books first. onOneKeyAdd counts the
            // level-1 books and walks that many entries from the front of this list, so it depends
            // on this sort. Transition mode keeps the dictionary order.
            listCurrentMental.Sort(SortByStrengthLevel);
        }
        else
        {
        }

        // The empty-list tip shows only when no book matches, with text 2055 for combine and 2056
        // for transition.
        TipContainer.SetActive(listCurrentMental.Count == 0);
        if (this._currentState == UI_State.MentalCombine)
        {
            TipLabel.text = ViSealedDB<UITextStruct>.Data(2055).Name;
        }
        else
        {
            TipLabel.text = ViSealedDB<UITextStruct>.Data(2056).Name;
        }
        this.initMentalListView();
        UpDateTipView();
    }

    /// <summary>
    /// Ascending comparer on StrengthLevel; equal levels compare as 0.
    /// </summary>
    private int SortByStrengthLevel(UIMentalCombineItemData a, UIMentalCombineItemData b)
    {
        int aMentalLevel = a.mentalProperty.StrengthLevel;
        int bMentalLevel = b.mentalProperty.StrengthLevel;
        if (aMentalLevel > bMentalLevel)
        {
            return 1;
        }
        else if (aMentalLevel < bMentalLevel)
        {
            return -1;
        }
        else
        {
            return 0;
        }

    }

    private void initMentalListView()
    {
        //重置位置
        this.StopCoroutine("initDragPanel");
        // Started by name because Unity's StopCoroutine(string) only stops coroutines started by
        // name, so a rebuild cancels a layout that is still pending.
        this.StartCoroutine("initDragPanel", listCurrentMental);
    }

    /// <summary>
    /// Hands the list to the drag panel, then waits one frame before resetting scroll and placing
    /// the content at a fixed local x and y, keeping its z.
    /// </summary>
    private IEnumerator initDragPanel(List<UIMentalCombineItemData> list)
    {
        dragPanel.Begin(list, this._OnRefreshItemCallbackNew, 3, currentRankType.ToString());
        yield return null;
        dragPanel.Reset();
        this.dragPanel.target.transform.localPosition = new Vector3(-128, 162, this.dragPanel.target.transform.localPosition.z);
        yield return null;
    }
    /// <summary>
    /// Called by the drag panel for each cell it fills. The item component is added on first use.
    /// The click handler depends on the mode, so the same cell type serves multi-select in combine
    /// and single-select in transition.
    /// </summary>
    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        UIMentalCombineItemData badgeData = (UIMentalCombineItemData)dataElement;
        UIMentalCombineItem item = go.GetComponent<UIMentalCombineItem>();
        if (item == null)
        {
            item = go.AddComponent<UIMentalCombineItem>();
        }
        item.Init();

        item.SetData(badgeData, _currentState);
        if (this._currentState == UI_State.MentalCombine)
        {
            item.itemClickCallback = combineItemClickCallback;
        }
        else
        {
            item.itemClickCallback = transitionItemClickCallback;
        }
    }

    /// <summary>
    /// Single selection: the clicked book is flagged, the previous one is unflagged, and the
    /// selectedData setter updates the cost and gain view. Clicking the already selected book does
    /// nothing, so it cannot be deselected here.
    /// </summary>
    private void transitionItemClickCallback(GameObject go, UIMentalCombineItem item)
    {
        if(item.data != selectedData)
        {
            item.data.isSelected = true;
            if (selectedData!=null)
                selectedData.isSelected = false;
            selectedData = item.data;
        }

    }

    /// <summary>
    /// Toggles a book in combine mode. A new book is added only while a slot is free; once all
    /// slots are full, further clicks on unselected books are ignored. Each click also closes the
    /// gain panel.
    /// </summary>
    private void combineItemClickCallback(GameObject go, UIMentalCombineItem item)
    {
        if (!item.data.isSelected)
        {
            if (!isSelectEnoughMental(dictSelectMental.Count))
            {
                selectMental(item.data);
                updateSelectView();
            }
        }
        else
        {
            unselectMental(item.data);
        }
        hideMentalGain(null);
    }

    /// <summary>
    /// Places the book in the lowest free slot index. Callers check isSelectEnoughMental first; if
    /// every slot were full, the book would be flagged without taking a slot.
    /// </summary>
    private void selectMental(UIMentalCombineItemData data)
    {
        //该数据选中
        data.isSelected = true;
        for (int i = 0; i < AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT; i++)
        {
            if (!dictSelectMental.ContainsKey(i))
            {
                //该位置为空，则选中
                dictSelectMental[i] = data;
                //显示下方的框
                ItemRoot[i].SetActive(true);
                this.addToMentalToCombine(data.mentalBookStruct.IconName, data.mentalProperty.StrengthLevel, ItemRoot[i].transform, data.mentalBookStruct);
                break;
            }
        }
    }

    /// <summary>
    /// Frees the slot that holds this exact object and hides it; the other slots keep their
    /// indices, so gaps are allowed.
    /// </summary>
    private void unselectMental(UIMentalCombineItemData data)
    {
        //该数据不被选中
        data.isSelected = false;
        for (int i = 0; i < AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT; i++)
        {
            if (dictSelectMental.ContainsKey(i) && dictSelectMental[i] == data)
            {
                dictSelectMental.Remove(i);
                ItemRoot[i].SetActive(false);
                break;
            }
        }
    }
    //右侧点击
    private void rightItemClick(GameObject go)
    {
        // "UseItem".Length is 7, so a slot named "UseItem2" yields the substring "2" and index 2.
        // Only filled slots are active, so the key is present when this runs.
        int index = int.Parse(go.transform.name.Substring("UseItem".Length));
        unselectMental(dictSelectMental[index]);
    }

    /// <summary>
    /// Builds new data objects for each of the player's books whose template exists and matches the
    /// rank. Books with EquipHero above 1000 are left out, so they can neither be combined nor
    /// transitioned here.
    /// </summary>
    private List<UIMentalCombineItemData> GetMentalByRank(int rank)
    {
        //这个rank是index
        List<UIMentalCombineItemData> listMentalData = new List<UIMentalCombineItemData>();
        foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataMentalBookProperty>> kvp in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            MentalBookProperty mbp = (MentalBookProperty)kvp.Value.Property;
            MentalBookStruct mbs = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
            if (mbs != null)
            {
                if (mbs.MentalRankValue == rank)
                {
                    if(isEquipByServant(mbp))
                    {
                        continue;
                    }
                    UIMentalCombineItemData badgeItemData = new UIMentalCombineItemData();
                    badgeItemData.mentalBookStruct = mbs;
                    badgeItemData.mentalProperty = mbp;
                    listMentalData.Add(badgeItemData);
                }

            }
        }
        return listMentalData;
    }

    private bool hasNeverUpgrade(MentalBookProperty mbp)
    {
        return mbp.StrengthLevel == 1;
    }
    private bool isEquipByServant(MentalBookProperty mbp)
    {
        return mbp.EquipHero > 1000;
    }


    /// <summary>
    /// Fills the gain panel with the book's name and icon. The first head component under the panel
    /// is reused; otherwise one is created at unit scale. The label is overwritten with text 922
    /// until hideMentalGain restores it.
    /// </summary>
    private void showMentalGain(MentalBookProperty mbp, MentalBookStruct mbs = null)
    {
        NGUITools.SetActive(_mentalGain, true);
        NGUITools.SetActive(WidgetCost, false);
        this.labelMentalCombine.text = mbs.Name;
        int rank = mbs.MentalRankValue;
        //添加图标
        UICommonItemHeadComponent[] items = _mentalGain.GetComponentsInChildren<UICommonItemHeadComponent>(true);
        UICommonItemHeadComponent item = null;
        if (items.Length > 0) item = items[0];
        if (item == null)
        {
            GameObject go = UICommonItemHeadComponent.CreateItemGameObject(_mentalGain.transform, GameItemType.GAME_ITEM_TYPE_MENTAL, mbs.ID, 0, false, true, 0, mbp.StrengthLevel);
            go.SetActive(true);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            item = go.transform.GetComponent<UICommonItemHeadComponent>();
        }
        else
        {
            item.gameObject.SetActive(true);
            item.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, mbs.ID, true, -1, 0, 0, mbp.StrengthLevel, false);
        }
        item.ShowBetterMentalTipView(0);
        this.labelMentalName.text = _GetTextName(922);
    }

    /// <summary>
    /// Same reuse-or-create pattern as showMentalGain, but inside one slot. A newly created icon is
    /// scaled to 0.7 and raised 4 units so it fits the slot frame.
    /// </summary>
    private void addToMentalToCombine(string icon, int iLevel, Transform _CurrentItem, MentalBookStruct mentalStruct = null)
    {

        int rank = mentalStruct.MentalRankValue;
        UICommonItemHeadComponent[] items = _CurrentItem.GetComponentsInChildren<UICommonItemHeadComponent>(true);
        UICommonItemHeadComponent item = null;
        if (items.Length > 0) item = items[0];
        if (item == null)
        {
            GameObject go = UICommonItemHeadComponent.CreateItemGameObject(_CurrentItem, GameItemType.GAME_ITEM_TYPE_MENTAL, mentalStruct.ID, 0, false, true, 0, iLevel);
            go.SetActive(true);
            go.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            go.transform.localPosition = new Vector3(0, 4, 0);
            item = go.transform.GetComponent<UICommonItemHeadComponent>();
        }
        else
        {
            item.gameObject.SetActive(true);
            item.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, mentalStruct.ID, true, -1, 0, 0, iLevel, false);
        }
        item.ShowBetterMentalTipView(0);
    }

    // 重置选中状态
    private void unselectAllMental()
    {
        //将数据解除选中
        foreach (var kvp in dictSelectMental)
        {
            // Clears both the flag and any onSelect handler on each selected book before the
            // dictionary is emptied.
            kvp.Value.isSelected = false;
            kvp.Value.onSelect = null;
        }
        //隐藏下方的框
        for (int i = 0; i < AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT; i++)
        {
            // Hides every slot, including those already empty.
            ItemRoot[i].SetActive(false);
        }
        dictSelectMental.Clear();
    }

    /// <summary>
    /// Ranks 1 to 4 use texts 912 to 915 and rank 5 uses 1208; any other value leaves the label
    /// unchanged.
    /// </summary>
    private void updateTabLabelView()
    {
        switch ((int)currentRankType)
        {
            case 1:
                labelMentalName.text = _GetTextName(912);
                break;
            case 2:
                labelMentalName.text = _GetTextName(913);
                break;
            case 3:
                labelMentalName.text = _GetTextName(914);
                break;
            case 4:
                labelMentalName.text = _GetTextName(915);
                break;
            case 5:
                labelMentalName.text = _GetTextName(1208);
                break;
        }
    }
    /// <summary>
    /// Fills the free slots with level-1 books. If the current list holds fewer level-1 books than
    /// COMBINE_NEED_COUNT, notice 103600 is shown and nothing is selected. For example, with a need
    /// count of 3, five level-1 books and one already slotted, the loop walks the first five
    /// entries and selects unselected ones until two more slots are filled.
    /// </summary>
    private void onOneKeyAdd(GameObject go = null)
    {
        hideMentalGain(null);
        int notStrengthedMentalCount = 0;
        for (int i = 0; i < listCurrentMental.Count; i++)
        {
            if (listCurrentMental[i].mentalProperty.StrengthLevel == 1)
            {
                notStrengthedMentalCount++;
            }
        }
        if (!isMentalEnough(notStrengthedMentalCount))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(103600));
            return;
        }
        if (dictSelectMental.Count >= AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT)
        {
            return;
        }
        // The bound uses the level-1 count as a prefix length, which relies on the ascending sort
        // done in combine mode.
        for (int i = 0; i < notStrengthedMentalCount && !isSelectEnoughMental(dictSelectMental.Count); i++)
        {
            if (!listCurrentMental[i].isSelected)
            {
                selectMental(listCurrentMental[i]);
            }
        }
        updateMoneyView();
    }
    /// <summary>
    /// True once the slot count reaches COMBINE_NEED_COUNT.
    /// </summary>
    private bool isSelectEnoughMental(int iCount)
    {
        return iCount >= AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT;
    }
    /// <summary>
    /// Same threshold, applied to how many level-1 books exist rather than how many are slotted.
    /// </summary>
    private bool isMentalEnough(int iCount)
    {
        return iCount >= AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT;
    }

    /// <summary>
    /// Money is checked first, so a short player gets the gold purchase prompt even with slots
    /// unfilled. Only an exact full set is sent: IDs are taken in dictionary order, the selection
    /// is cleared before the request, and a 2 s waiting window is opened, which ShowGotEffect
    /// closes on success. Otherwise notice 388 is shown.
    /// </summary>
    private void Combine()
    {
        if (!isMoneyEnough(this.getNeedMoneyByRank((int)currentRankType)))
        {
            LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_GOLD, AllWndInstance.Instance.MentalCombainWndInstance);
        }
        else if (dictSelectMental.Count == AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT)
        {
            List<UInt64Property> selectedMentalIdlist = new List<UInt64Property>();

            foreach (var kvp in dictSelectMental)
            {
                UInt64Property mentalId = new UInt64Property();
                mentalId.Value = kvp.Value.mentalProperty.MentalID;
                selectedMentalIdlist.Add(mentalId);
            }
            this.unselectAllMental();
            //通知后台合成
            UIWaitingResponseWnd.OpenResponseWnd(2.0f, false);
            PlayerCellInvoker.PlayerRequestComposeMental(Player.LocalPlayer, selectedMentalIdlist);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(388));
        }

    }
    /// <summary>
    /// Turning the effect off and on restarts it even if it is still playing.
    /// </summary>
    private void _showCombineEffect()
    {
        if (_effectObj != null)
        {
            _effectObj.SetActive(false);
            _effectObj.SetActive(true);
        }
    }
    /// <summary>
    /// Setting null clears the cost text, disables the transition button and hides the gain panel.
    /// Setting a book fetches its transition cost: a positive cost is shown and enables the button,
    /// while zero clears the text and disables it. In both non-null cases the book is shown in the
    /// gain panel.
    /// </summary>
    public UIMentalCombineItemData selectedData
    {
        get
        {
            return _selectedData;
        }
        set
        {
            _selectedData = value;
            if(_selectedData == null)
            {
                this.labelTransitionCost.text = string.Empty;
                btnDoTransition.isEnabled = false;
                hideMentalGain(null);
            }
            else
            {
                btnDoTransition.isEnabled = true;
                uint cost = AllWndInstance.Instance.MentalCombainWndInstance.GetTransitionCost(_selectedData);
                if (cost > 0)
                {
                    this.labelTransitionCost.text = string.Format("{0}", cost);
                    btnDoTransition.isEnabled = true;
                }
                else
                {
                    this.labelTransitionCost.text = string.Empty;
                    btnDoTransition.isEnabled = false;
                }
                this.showMentalGain(_selectedData.mentalProperty, _selectedData.mentalBookStruct);
            }

        }
    }

    bool bPendingTransition = false;
    /// <summary>
    /// Sends the transition request when the YuanBao balance covers the cost. Otherwise the VIP tip
    /// opens with the next VIP level and the shortfall, for example a cost of 500 against 320
    /// YuanBao passes 180.
    /// </summary>
    void doTransition()
    {
        //判断是否够钱
        if(!bCanAfford())
        {
            int vipLevel = Player.LocalPlayer.Property.VIPLevel + 1;
            AllWndInstance.Instance.MentalCombainWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipLevel, (int)AllWndInstance.Instance.MentalCombainWndInstance.GetTransitionCost(selectedData) - (int)LocalPlayerControler.Instance.LocalPlayer.Property.YuanBao.Value);
        }
        else
        {
            // Opens the same 2 s waiting window as Combine, which ShowGotEffect closes when the
            // server update arrives.
            UIWaitingResponseWnd.OpenResponseWnd(2.0f, false);
            PlayerCellInvoker.PlayerRequestMentalChange(Player.LocalPlayer, selectedData.mentalProperty.MentalID);
            bPendingTransition = true;
        }

    }

    /// <summary>
    /// False when nothing is selected; otherwise compares YuanBao with the selected book's
    /// transition cost, so an exact balance is enough.
    /// </summary>
    bool bCanAfford()
    {
        if(selectedData == null)
        {
            return false;
        }

        if(Player.LocalPlayer.Property.YuanBao.Value >= AllWndInstance.Instance.MentalCombainWndInstance.GetTransitionCost(selectedData))
        {
            return true;
        }
        return false;
    }

}
