/*
 * Title browsing panel. Show calls initView, which hides the highlight and starts InitDragPanel.
 * That coroutine builds the title list from the TitleStruct table and sorts it. It picks the
 * player's current title, or the first listed one, as the selection. It then fills the drag panel
 * and draws the detail area. Row clicks update currentSelectedTitleId and redraw the details. The
 * detail area shows the icon, description, attribute rows, remaining time, and at most one of the
 * three action buttons. A listener on CurrentTitleID shows a notice and refreshes the buttons
 * whenever the server changes the worn title.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UITitleWndComponent : BaseWinPanel
{
    UIDragPanelOptimise dragPanel;
    private GameObject Grid;
    private GameObject TitleSelectView;
    private UITexture IconTexture;
    private UILabel NameLabel;
    private UILabel DescLabel;
    private UILabel TimeLabel;
    private UILabel ShowLabel;

    private GameObject ShowBtn;
    private GameObject ShowTipBtn;
    private GameObject TrackBtn;
    private UIGrid AttrGrid;
    private GameObject AttrPrefab;

    /// <summary>
    /// Handle for the CurrentTitleID listener; End on it detaches the callback.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _CurrentTitleIDUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Makes AddReference do its lookups only once, however often it is called.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// ID shown in the detail area and highlighted in the list; rows read it in UpdateSelectedView.
    /// </summary>
    public uint currentSelectedTitleId = 0;
    TitleStruct currentTitleStruct = null;


    

    public override void Show()
    {
        base.Show();

        initView();
    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        if( isInit )
        {
            return;
        }

        isInit = true;

        base.AddReference();

        dragPanel   = transform.Find("AnchorCenter/Root/ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid        = transform.Find("AnchorCenter/Root/ScrollView/Grid").gameObject;

        //当前选中view
        TitleSelectView = transform.Find( "AnchorCenter/Root/ScrollView/TitleSelectView" ).gameObject;

        //详细View
        IconTexture     = transform.Find( "AnchorCenter/Root/TitleContainer/SelectedTitle/IconTexture" ).GetComponent<UITexture>();
        NameLabel       = transform.Find( "AnchorCenter/Root/TitleContainer/SelectedTitle/NameLabel" ).GetComponent<UILabel>();
        DescLabel       = transform.Find( "AnchorCenter/Root/TitleContainer/DescLabel" ).GetComponent<UILabel>();
        TimeLabel       = transform.Find( "AnchorCenter/Root/TitleContainer/TimeLabel" ).GetComponent<UILabel>();
        ShowLabel       = transform.Find( "AnchorCenter/Root/TitleContainer/ShowLabel" ).GetComponent<UILabel>();

        ShowBtn         = transform.Find( "AnchorCenter/Root/TitleContainer/ShowBtn" ).gameObject;
        ShowTipBtn      = transform.Find( "AnchorCenter/Root/TitleContainer/ShowTipBtn" ).gameObject;
        TrackBtn        = transform.Find( "AnchorCenter/Root/TitleContainer/TrackBtn" ).gameObject;


        AttrGrid        = transform.Find("AnchorCenter/Root/TitleContainer/AttrGrid").GetComponent<UIGrid>();
        AttrPrefab      = transform.Find("AnchorCenter/Root/TitleContainer/AttrPrefab").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        addPropertyListener();

        UIEventListener.Get(ShowBtn).onClick = _OnShowBtnClick;
        UIEventListener.Get(TrackBtn).onClick = _OnTrackBtnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        removePropertyListener();
    }

    private void addPropertyListener()
    {
        // Calls End first, the same step RemoveEventListener uses, before attaching again.
        removePropertyListener();

        Player.LocalPlayer.Property.CurrentTitleID.CallbackList.Attach(_CurrentTitleIDUpdateCallBack, _OnCurrentTitleIDUpdateCallBack);
    }

    private void removePropertyListener()
    {
        _CurrentTitleIDUpdateCallBack.End();
    }

    /**
     * 初始化界面
     */
    private void initView()
    {
        TitleSelectView.SetActive(false);

        StartCoroutine(InitDragPanel());
    }



    /** 
     * 初始化列表
     */
    System.Collections.IEnumerator InitDragPanel()
    {
        List<TitleStruct> list = new List<TitleStruct>();

        // Starts at 1, so table entry 0 is never listed.
        for( int i = 1; i < ViSealedDB<TitleStruct>.Datas.Count; ++i )
        {
            TitleStruct titleStruct = ViSealedDB<TitleStruct>.Datas[i];
            list.Add( titleStruct );
        }

        list.Sort( SortItemShow );

        currentSelectedTitleId = Player.LocalPlayer.Property.CurrentTitleID.Value;
        if( currentSelectedTitleId == 0 )
        {
            // With no worn title, the top of the sorted list is selected; this relies on the list
            // being non-empty.
            currentSelectedTitleId = (uint)list[0].ID;
        }

        dragPanel.Begin<TitleStruct>( list, _OnRefreshItemCallback, 6, 0, 0f );

        // Each yield defers the next step (scroll reset, then detail view) to the following frame.
        yield return null;
        //重置滚动列表 
        dragPanel.ForceScroll( 0 );
        yield return null;

        //更新当前选中的头衔
        initTitleView( ViSealedDB<TitleStruct>.Data( currentSelectedTitleId ) );

        yield return null;
    }

    private int SortItemShow( TitleStruct a, TitleStruct b )
    {
        ReceiveDataPlayerTitleProperty ap = AllWndInstance.Instance.UITitleWndInstance.TitleProperty((uint)a.ID);
        ReceiveDataPlayerTitleProperty bp = AllWndInstance.Instance.UITitleWndInstance.TitleProperty((uint)b.ID);

        // Owned titles get +10000, and higher values sort first, so owned titles come before
        // unowned ones and lower IDs come first within each group. For example, owned 5 → 9995,
        // owned 8 → 9992, unowned 2 → -2, giving the order 5, 8, 2. The groups stay apart only
        // while IDs are below 10000.
        int aValue = -a.ID + (ap != null && ap.TitleID.Value > 0 ? 10000 : 0);
        int bValue = -b.ID + (bp != null && bp.TitleID.Value > 0 ? 10000 : 0);

        if( aValue > bValue )
            return -1;

        if (aValue < bValue)
            return 1;

        return 0;
    }

    /**
     * 列表Item刷新事件
     */
    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // A row GameObject gets its component and init only the first time; later refreshes of the
        // same object reuse it with new data.
        UITitleItemComponent comp = go.GetComponent<UITitleItemComponent>();
        if (comp == null)
        {
            comp = go.AddComponent<UITitleItemComponent>();
            comp.init(this);
        }

        comp.SetData(dataElement as TitleStruct);
        // Re-evaluated on every refresh because the row may now hold a different title than
        // before.
        comp.UpdateSelectedView( TitleSelectView );
    }

    /** 
     * 返回
     */
    public void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }


    public void OnItemClick( UITitleItemComponent ItemComponent, TitleStruct titleStruct )
    {
        currentSelectedTitleId = (uint)titleStruct.ID;
        initTitleView(titleStruct);
        // Because the highlight is one shared object, reparenting it under the clicked row also
        // takes it away from the previously selected row.
        ItemComponent.UpdateSelectedView(TitleSelectView);
    }




    /**
     * 初始化Title显示区域
     */
    private void initTitleView( TitleStruct titleStruct )
    {
        // Viewing the marked reward title clears the mark, so rows drop their tip dot the next
        // time they check it.
        if (AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId == titleStruct.ID)
        {
            AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId = 0;
        }

        currentTitleStruct = titleStruct;
        ReceiveDataPlayerTitleProperty titleProperty = AllWndInstance.Instance.UITitleWndInstance.TitleProperty((uint)titleStruct.ID);

        // Passes false, unlike the list rows, which pass true when the title is not owned.
        RoleHeadComp.HandleTitleDisplay( titleStruct, IconTexture, NameLabel, false );

        DescLabel.text  = titleStruct.Note;

        int gridCount = AttrGrid.transform.childCount;
        //删除全部
        for ( int i = AttrGrid.transform.childCount - 1; i > -1; i-- )
        {
            GameObject item = AttrGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy( item );
        }

        for (int i = 0; i < titleStruct.AffectAttributeList.Length; i++)
        {
            int type = titleStruct.AffectAttributeList[i].PropertyID;
            int value = titleStruct.AffectAttributeList[i].PropertyValue;
            // Only entries with a positive property ID and a positive value get a row.
            if (type > 0 && value > 0)
            {
                GameObject item = NGUITools.AddChild(AttrGrid.gameObject, AttrPrefab);
                item.SetActive(true);

                UILabel AttrNameLabel = item.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                AttrNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type);

                UILabel ValueLabel  = item.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                ValueLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(type, value);
            }
        }



        // The grid is repositioned after its children were replaced so the new rows are laid out.
        AttrGrid.repositionNow = true;
        AttrGrid.Reposition();


        updateBtnView();


        if (currentTitleStruct.TitleLifeTime > 0)
        {
            int TitleLifeTime = currentTitleStruct.TitleLifeTime;
            if (titleProperty != null)
            {
                // For an owned title, the remaining time is the expiry minus server time, divided
                // by 6000, and is used as minutes. For example, a difference of 600000 gives 100
                // minutes, shown as 0 days, 1 hour, 40 minutes. For a title with no entry, the
                // table's TitleLifeTime is used as minutes directly.
                TitleLifeTime = (int)(titleProperty.TitleLifeTime.Value - ViTimerInstance.ServerTime) / (1 * 100 * 60);
            }
            System.TimeSpan span = new System.TimeSpan(0, TitleLifeTime, 0);
            TimeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105810).Name, span.Days, span.Hours, span.Minutes);
        }
        else
        {
            TimeLabel.text = ViSealedDB<UITextStruct>.Data(105820).Name;
        }
    }



    /// <summary>
    /// Starts with all three buttons hidden and turns on at most one. ShowTipBtn shows when the
    /// selection is the worn title. ShowBtn shows when it is owned but not worn. TrackBtn shows
    /// when it is not owned and its first loot entry has a positive LootValue.
    /// </summary>
    private void updateBtnView()
    {
        //default setting
        ShowTipBtn.SetActive( false );
        ShowBtn.SetActive( false );
        TrackBtn.SetActive( false );

        //chage btn displayer
        if( currentSelectedTitleId == Player.LocalPlayer.Property.CurrentTitleID.Value )
        {
            ShowTipBtn.SetActive( true );
        }
        else
        {
            ReceiveDataPlayerTitleProperty titleProperty = AllWndInstance.Instance.UITitleWndInstance.TitleProperty( currentSelectedTitleId );
            if ( titleProperty != null && titleProperty.TitleID.Value > 0 )
            {
                ShowBtn.SetActive( true );
            }
            else if ( currentTitleStruct.m_kLootList[0].LootValue > 0 )
            {
                TrackBtn.SetActive( true );
            }
        }

    }

    private void _OnShowBtnClick(GameObject go)
    {
        // The button state is not changed here; it is refreshed when the server updates
        // CurrentTitleID and the listener fires.
        PlayerCellInvoker.PlayerRequestSetTitleID(Player.LocalPlayer, currentSelectedTitleId);
    }

    /**
     * 追踪事件
     */ 
    private void _OnTrackBtnClick(GameObject go)
    {
        // Tracking always uses the first loot entry, the same one updateBtnView checks.
        LootNode node = currentTitleStruct.m_kLootList[0];
        AllWndInstance.Instance.UIItemTrackWndInstance.TrackSystem(node, _GetController());
    }

    void _OnCurrentTitleIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Activates the touch notice window before showing text 105830 in it, then refreshes the
        // buttons for the new worn title.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105830).Name);
        updateBtnView();
    }
}
