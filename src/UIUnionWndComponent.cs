/*
 * Builds and drives the tab bar of the union window, switching between an info view, member,
 * request and invite lists and a list of unions. The tabs shown depend on the player's union
 * position, and each button stores its tab type as its name so clicks map back to a type. Clicking
 * a tab does not switch views at once: it records a pending type and button and sends a request,
 * and the switch is committed only when the matching Refresh_ method receives data for that
 * pending type. This leaves two pieces of state, the committed currentTab and the pending
 * PrepareSelectedType, which the Refresh_ methods and MakeSureChangeTabType keep in step.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUnionWndComponent : BaseSubPanelComp
{
    /// <summary>
    /// The int values are stored as button names and parsed back on click, so renumbering changes
    /// how existing buttons map to types; None (0) means no tab is pending.
    /// </summary>
    public enum TabBtnType
    {
        None = 0,
        INFO = 1,
        MEMBER,
        NEWS,
        UNION_LIST,
        REQUEST,
        INVITE,
    }

    #region _prepareObj

    [Header("Prefabs")] public GameObject TabBtnPrefab;
    public GameObject MemberPrefab;
    public GameObject NewsPrefab;
    public GameObject UnionPrefab;
    public GameObject RequestPrefab;
    public GameObject InvitePrefab;

    [Header("Grids")]
    public UIGrid TabBtnsGrid;

    public GameObject TitleGrid;
    public GameObject FullGrid;

    [Header("Panels")] 
    public GameObject UnionBasePanel;
    public GameObject FullPanel;
    public GameObject TitlePanel;
    public GameObject InfoPanel;
    public UIUnionTitlePanel UnionTitlePanelMgr;
    public UIUnionFullPanel UnionFullPanelMgr;
    public UIUnionLobby UnionLobbyMgr;

    #endregion

    /// <summary>
    /// Buttons in creation order; the first entry is the tab selected by default after a rebuild.
    /// </summary>
    [HideInInspector] public List<GameObject> TabList = new List<GameObject>();

    /// <summary>
    /// One button per tab type, used by SetTabBtnTip. A type that is not rebuilt keeps a destroyed
    /// button here, which Unity's overloaded null check then treats as null.
    /// </summary>
    Dictionary<TabBtnType, GameObject> tabBtnDic = new Dictionary<TabBtnType, GameObject>();

    /// <summary>
    /// The tab whose view is currently shown; it stays None until the first switch is committed.
    /// </summary>
    private TabBtnType currentTab;
    /// <summary>
    /// Button clicked for the pending tab; MakeSureChangeTabType commits only while it is set.
    /// </summary>
    private GameObject PrepareTabBtnObj;

    public void InitView()
    {
        SetTabBtns();
    }
    /// <summary>
    /// Rebuilds the buttons, then selects the first one through the normal click path, so the first
    /// view appears only after its data arrives.
    /// </summary>
    private void SetTabBtns()
    {

        foreach (GameObject tab in TabList)
        {
            // DestroyImmediate removes the old buttons within this frame, so the Reposition below
            // lays out only the new ones.
            DestroyImmediate(tab);
        }
        TabList.Clear();
        // Position 0 gives UNION_LIST and INVITE; position 1 gives INFO, MEMBER and UNION_LIST;
        // position 2 or more adds REQUEST after them.
        if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition > 0)
        {
            InitTabBtn(TabBtnType.INFO);
            InitTabBtn(TabBtnType.MEMBER);
            InitTabBtn(TabBtnType.UNION_LIST);
            if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition > 1)
            {
                InitTabBtn(TabBtnType.REQUEST);
            }
        }
        else
        {
            InitTabBtn(TabBtnType.UNION_LIST);
            InitTabBtn(TabBtnType.INVITE);
        }
        TabBtnsGrid.Reposition();
        if (TabList.Count > 0)
        {
            // If the first tab is already the committed tab, OnClick_TabBtn returns early and no
            // request is sent.
            OnClick_TabBtn(TabList[0]);
        }

        // The scroll view is enabled only from seven buttons up; with the at most four buttons
        // built here, scrolling is turned off.
        if(TabList.Count < 7)
        {
            TabBtnsGrid.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
    }

    /// <summary>
    /// Same rebuild as SetTabBtns, but it switches to the first tab at once with cached data
    /// instead of requesting fresh data, and it tells the title panel whether the player is in a
    /// union.
    /// </summary>
    public void RefreshTabBtns()
    {
        foreach (var tab in TabList)
        {
            DestroyImmediate(tab);
        }
        TabList.Clear();
        if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition > 0)
        {
            InitTabBtn(TabBtnType.INFO);
            InitTabBtn(TabBtnType.MEMBER);
            InitTabBtn(TabBtnType.UNION_LIST);
            if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition > 1)
            {
                InitTabBtn(TabBtnType.REQUEST);                
            }
            UnionTitlePanelMgr.isEnterUnion = true;

        }
        else
        {
            InitTabBtn(TabBtnType.UNION_LIST);
            InitTabBtn(TabBtnType.INVITE);
            UnionTitlePanelMgr.isEnterUnion = false;
        }
        TabBtnsGrid.Reposition();
        if (TabList.Count > 0)
        {
            RefreshTabBtnsState(TabList[0]);
            // Marks INFO as pending without a pending button, so a later Refresh_UnionInfoPanel
            // passes its check and shows the data, while MakeSureChangeTabType leaves the
            // highlight unchanged.
            if (AllWndInstance.Instance.UIUnionWndInstance.hasUnion)
                PrepareSelectedType = TabBtnType.INFO;
        }
        if (TabList.Count < 7)
        {
            TabBtnsGrid.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _Close();
    }

    /// <summary>
    /// Goes back through the parent of this panel's controller; nothing happens if either is
    /// missing.
    /// </summary>
    void _Close()
    {
        if (_GetController() != null)
        {
            ViewController pc = _GetController().GetParent();
            if (pc != null)
            {
                pc.Back();
            }
        }
    }

    /// <summary>
    /// Switches tab immediately without a server request: highlights the button whose name matches,
    /// hides the three views, then shows the one for the parsed type.
    /// </summary>
    private void RefreshTabBtnsState(GameObject go)
    {
        // Relies on the button name being the enum's int, as set in InitTabBtn; another name makes
        // int.Parse throw.
        TabBtnType type = (TabBtnType) (int.Parse(go.name));
        currentTab = type;
        foreach (GameObject _go in TabList)
        {
            if (_go.name == go.name)
            {
                ChangeTabBtnState(_go, true);
            }
            else
            {
                ChangeTabBtnState(_go, false);
            }
        }

        FullPanel.SetActive(false);
        UnionTitlePanelMgr.HidePanel();
        InfoPanel.SetActive(false);
        switch (type)
        {
            case TabBtnType.INFO:
                InfoPanel.SetActive(true);
                UIUnionInfoComponent infocom = InfoPanel.GetComponent<UIUnionInfoComponent>();
                // The info view is filled from the cached local union data rather than a fresh
                // response.
                infocom.SetData(AllWndInstance.Instance.UIUnionWndInstance.LocalProperty);
                break;
            case TabBtnType.MEMBER:
                FullPanel.SetActive(true);
                break;
            case TabBtnType.NEWS:
                FullPanel.SetActive(true);
                break;
            case TabBtnType.UNION_LIST:
                TitlePanel.SetActive(true);
                break;
            case TabBtnType.REQUEST:
                FullPanel.SetActive(true);
                break;
            case TabBtnType.INVITE:
                FullPanel.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Tab awaiting data; the Refresh_ methods that check it ignore responses for any other type.
    /// </summary>
    public TabBtnType PrepareSelectedType { get; private set; }

    /// <summary>
    /// Lets other dialogs mark a tab as pending without a button; the matching Refresh_ method then
    /// updates its list without moving the tab highlight.
    /// </summary>
    public void SetPrepareTabTypeUseInApplyUnionList()
    {
        PrepareSelectedType = TabBtnType.REQUEST;
    }

    public void SetPrepareTabTypeUseInRequestUnion()
    {
        PrepareSelectedType = TabBtnType.UNION_LIST;
    }

    public void SetPrepareTabTypeUseInMemberManageDialog()
    {
        PrepareSelectedType = TabBtnType.MEMBER;
    }

    /// <summary>
    /// Ends a pending switch; called after each commit so a late duplicate response does not switch
    /// again.
    /// </summary>
    public void ClearPrepareState()
    {
        PrepareSelectedType = TabBtnType.None;
        PrepareTabBtnObj = null;
    }

    public TabBtnType GetCurrTabType
    {
        get { return currentTab; }
    }

    /// <summary>
    /// Commits the pending switch: moves the highlight to the pending button, makes the pending
    /// type current, hides the views, shows the one for that type, then clears the pending state.
    /// </summary>
    private void MakeSureChangeTabType()
    {
        // Both parts are required, so a type set by the SetPrepareTabType methods alone refreshes
        // data without changing the highlighted tab.
        if (PrepareSelectedType != TabBtnType.None && PrepareTabBtnObj != null)
        {
            currentTab = PrepareSelectedType;
            foreach (var _go in TabList)
            {
                if (_go.name == PrepareTabBtnObj.name)
                {
                    ChangeTabBtnState(_go, true);
                }
                else
                {
                    ChangeTabBtnState(_go, false);
                }
            }
            FullPanel.SetActive(false);
            TitlePanel.SetActive(false);
            InfoPanel.SetActive(false);
            switch (currentTab)
            {
                case TabBtnType.INFO:
                    InfoPanel.SetActive(false);
                    break;
                case TabBtnType.MEMBER:
                    FullPanel.SetActive(true);
                    break;
                case TabBtnType.NEWS:
                    FullPanel.SetActive(true);
                    break;
                case TabBtnType.UNION_LIST:
                    UnionTitlePanelMgr.ShowPanel();
                    break;
                case TabBtnType.REQUEST:
                    FullPanel.SetActive(true);
                    break;
                case TabBtnType.INVITE:
                    FullPanel.SetActive(true);
                    break;
                default:
                    break;
            }
            ClearPrepareState();
        }
    }
    /// <summary>
    /// Records the clicked tab as pending and asks for its data; the view changes only when the
    /// matching Refresh_ method is called.
    /// </summary>
    public void OnClick_TabBtn(GameObject go)
    {
        TabBtnType type = (TabBtnType) (int.Parse(go.name));
        // Clicking the tab already shown does nothing, avoiding a repeated request.
        if (type == currentTab)
        {
            return;
        }
        PrepareSelectedType = type;
        PrepareTabBtnObj = go;
        switch (type)
        {
            case TabBtnType.INFO:
                AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
                break;
            case TabBtnType.MEMBER:
                AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestUnionMemberList(
                    AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionID);
                break;
            case TabBtnType.NEWS:
                // NEWS sends no request, so it stays pending until a list refresh for another type
                // or ClearPrepareState replaces it.
                break;
            case TabBtnType.UNION_LIST:
                AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestUnionList(0, 300);
                break;
            case TabBtnType.REQUEST:
                AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestFactionApplyList();
                break;
            case TabBtnType.INVITE:
                AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestUnionInviteList();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shared pattern of the list refreshes: drop responses not meant for the pending tab, commit
    /// the switch, clear old rows, then fill the list.
    /// </summary>
    public void Refresh_UnionListPanel(List<FactionRankProperty> FactionPropertyList,
        List<FactionApplyProperty> FactionApplyPropertyList)
    {
        if (PrepareSelectedType != TabBtnType.UNION_LIST)
        {
            return;
        }
        MakeSureChangeTabType();
        ClearGrids();
        if (UnionTitlePanelMgr != null)
        {
            UnionTitlePanelMgr.RefreshUnionList(FactionPropertyList, FactionApplyPropertyList);
        }
    }

    /// <summary>
    /// Checks the committed tab rather than the pending one, because searching happens inside an
    /// already shown union list.
    /// </summary>
    public void Refresh_SearchUnionListPanel(List<FactionProperty> list, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        if (currentTab != TabBtnType.UNION_LIST)
        {
            return;
        }
        ClearGrids();
        if (UnionTitlePanelMgr != null)
        {
            UnionTitlePanelMgr.RefreshSearchUnionList(list, FactionApplyPropertyList);
        }
    }

    public void Refresh_MemberListPanel(List<FactionMemberProperty> FactionPropertyList)
    {
        if (PrepareSelectedType != TabBtnType.MEMBER)
        {
            return;
        }
        MakeSureChangeTabType();
        ClearGrids();
        if (UnionFullPanelMgr != null)
        {
            UnionFullPanelMgr.RefreshUnionMemberList(FactionPropertyList);
        }
    }

    public void Refresh_RequestListPanel(List<FactionApplyProperty> FactionPropertyList)
    {
        if (PrepareSelectedType != TabBtnType.REQUEST)
        {
            return;
        }
        MakeSureChangeTabType();
        ClearGrids();
        if (UnionFullPanelMgr != null)
        {
            UnionFullPanelMgr.RefreshUnionApplyList(FactionPropertyList);
        }
    }

    /// <summary>
    /// Filled and shown here after the commit step, so the info view appears even when no pending
    /// button was recorded.
    /// </summary>
    public void Refresh_UnionInfoPanel(FactionProperty property)
    {
        if (PrepareSelectedType != TabBtnType.INFO)
        {
            return;
        }
        MakeSureChangeTabType();
        ClearGrids();
        UIUnionInfoComponent infocom = InfoPanel.GetComponent<UIUnionInfoComponent>();
        infocom.SetData(property);
        InfoPanel.SetActive(true);
    }

    /// <summary>
    /// Acts only while NEWS is the committed tab and only clears the grids; the property is not
    /// used.
    /// </summary>
    public void Refresh_UnionNewsPanel(FactionProperty property)
    {
        if (currentTab != TabBtnType.NEWS)
        {
            return;
        }
        ClearGrids();
    }

    public void Refresh_InviteListPanel(List<PlayerFactionInvite> PlayerFactionInviteList)
    {
        if (PrepareSelectedType != TabBtnType.INVITE)
        {
            return;
        }
        MakeSureChangeTabType();
        ClearGrids();
        if (UnionFullPanelMgr != null)
        {
            UnionFullPanelMgr.RefreshUnionInviteList(PlayerFactionInviteList);
        }
    }

    /// <summary>
    /// Destroy is deferred until the end of the frame, so the old rows still exist as children
    /// until then.
    /// </summary>
    public void ClearGrids()
    {
        foreach (Transform item in FullGrid.transform)
        {
            Destroy(item.gameObject);
        }

        foreach (Transform item in TitleGrid.transform)
        {
            Destroy(item.gameObject);
        }
    }

    /// <summary>
    /// Shows or hides the red-dot child of a tab's button; types with no live button are skipped.
    /// </summary>
    public void SetTabBtnTip(TabBtnType tabType, bool showTip)
    {
        if (tabBtnDic.ContainsKey(tabType) && tabBtnDic[tabType] != null)
        {
            tabBtnDic[tabType].transform.Find("Tip").gameObject.SetActive(showTip);
        }
    }

    /// <summary>
    /// Creates one tab button from the template, registers it in the dictionary and list, names it
    /// after the type's int value, sets its label from the text table and shows a tip for pending
    /// requests or invites.
    /// </summary>
    GameObject InitTabBtn(TabBtnType tabType)
    {
        // Removes any earlier button of the same type so the dictionary keeps one button per type.
        if (tabBtnDic.ContainsKey(tabType))
        {
            DestroyImmediate(tabBtnDic[tabType]);
        }

        var newGO = InitGO(TabBtnPrefab, TabBtnsGrid.transform);
        tabBtnDic[tabType] = newGO;

        UIEventListener.Get(newGO.gameObject).onClick = OnClick_TabBtn;
        TabList.Add(newGO);
        newGO.name = ((int) tabType).ToString();
        // The template may be inactive, so each clone is activated explicitly.
        newGO.SetActive(true);

        var tip = newGO.transform.Find("Tip").gameObject;
        // Hidden by default; only REQUEST and INVITE turn it on, and only when the cached list has
        // entries.
        tip.SetActive(false);

        switch (tabType)
        {
            case TabBtnType.INFO:
                newGO.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1873).Name;
                break;
            case TabBtnType.MEMBER:
                newGO.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1874).Name;
                break;
            case TabBtnType.NEWS:
                newGO.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1875).Name;
                break;
            case TabBtnType.UNION_LIST:
                newGO.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1876).Name;
                break;
            case TabBtnType.REQUEST:
                newGO.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1877).Name;
                if (AllWndInstance.Instance.UIUnionWndInstance.localUnionApplyList != null &&
                    AllWndInstance.Instance.UIUnionWndInstance.localUnionApplyList.Count > 0)
                    tip.SetActive(true);
                break;
            case TabBtnType.INVITE:
                newGO.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1878).Name;
                if (AllWndInstance.Instance.UIUnionWndInstance.LocalInviteList != null && AllWndInstance.Instance.UIUnionWndInstance.LocalInviteList.Count > 0)
                    tip.SetActive(true);
                break;
            default:
                newGO.transform.Find("Label").GetComponent<UILabel>().text = string.Empty;
                break;
        }
        return newGO;
    }

    /// <summary>
    /// Instantiates a prefab under a parent. Setting transform.parent keeps the world transform, so
    /// the local position, scale and rotation are reset to place the clone where its parent's
    /// layout expects it.
    /// </summary>
    GameObject InitGO(GameObject prefab, Transform parent)
    {
        GameObject go = (GameObject) Instantiate(prefab);
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localEulerAngles = Vector3.zero;
        return go;
    }

    public override void Show()
    {
        base.Show();
    }


    /// <summary>
    /// Builds the tabs before hiding the template; this order works because each clone is activated
    /// in InitTabBtn.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        InitView();
        UnionLobbyMgr.InitLobbyConfig();
        if (TabBtnPrefab != null && TabBtnPrefab.activeInHierarchy)
            TabBtnPrefab.SetActive(false);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    /// <summary>
    /// Shows the Active child and hides Inactive when enabled, the reverse otherwise; both children
    /// must exist under the button.
    /// </summary>
    void ChangeTabBtnState(GameObject go, bool enable)
    {
        if (enable)
        {
            go.transform.Find("Active").gameObject.SetActive(true);
            go.transform.Find("Inactive").gameObject.SetActive(false);
        }
        else
        {
            go.transform.Find("Active").gameObject.SetActive(false);
            go.transform.Find("Inactive").gameObject.SetActive(true);
        }
    }

    public void HideCreateUnion()
    {
        UnionTitlePanelMgr.HideCreateUnionPanel();
    }
}
