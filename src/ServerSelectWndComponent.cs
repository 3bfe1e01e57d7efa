/*
 * Builds the server-selection sub-panel. AddReference finds the list panels and the item template,
 * and sets the grid to sort by server id. Start then hides the template, builds tabs from the
 * login window's full server list and fills the section labels. makeServerTabs makes a "mine" tab
 * from servers saved for the current account, or a recommended tab when none are saved. It adds a
 * test tab when allowed and one tab per group id, keeping them in listTab and dictEachTabList, and
 * passes them with the filterServerList callback to ServerTabListComponent. Switching tabs reuses
 * or clones ServerItem rows. Clicking a row makes it the login window's selected server and
 * returns to the login sub-panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ServerSelectWndComponent : BaseSubPanelComp
{
    public ServerOption serverInfo;
    UIScrollView _serverListPanel;
    UIGrid _gridServerSet;

    public struct ServerData
    {
        public int idx;
        public string serverName;
        public string serverNote;
        public bool selected;
    }

    /// <summary>
    /// These keys and server group ids are used side by side as TabIndex values and as keys of
    /// dictEachTabList.
    /// </summary>
    public enum TabKey
    {
        Tab_Mine = 100,
        Tab_Test = 101,
        Tab_Recommended = 102,
    }

    private GameObject returnBtn;
    private GameObject backGroundObj;
    private GameObject myServerList;
    private UILabel lastLoginLabel;         //最近登进服务器显示
    private GameObject lastLoginContainer;  //最近登进服务器显示
    private UILabel otherLoginLabel;        //已登进服务器显示
    private UIGrid otherLoginContainer;     //已登进服务器显示

    /// <summary>
    /// listTab keeps tab order and names, and dictEachTabList maps each TabIndex to the servers
    /// shown under it.
    /// </summary>
    private List<UITabContainerComponent.TabDataStruct> listTab = new List<UITabContainerComponent.TabDataStruct>();
    private Dictionary<int, List<ServerItemData>> dictEachTabList = new Dictionary<int, List<ServerItemData>>();

    private bool isServerListLoaded = false;
    public bool IsServerListLoaded
    {
        get
        {
            return isServerListLoaded;
        }
        // Setting true also repositions the grid, but only once the grid reference exists.
        set
        {
            isServerListLoaded = value;
            if (isServerListLoaded && null != _gridServerSet)
            {
                _gridServerSet.Reposition();
            }
        }
    }

    private GameObject _serverOptionPrefab = null;
    private static Dictionary<GameObject, ServerData> _serverDatas = new Dictionary<GameObject, ServerData>();

    /// <summary>
    /// Sorts rows in ascending serverID order: ids 3 and 7 give -1, so 3 comes first. Every child
    /// of the grid must carry a ServerItem with non-null data.
    /// </summary>
    public static int SortByID(Transform a, Transform b)
    {
        ServerItemData v1 = a.GetComponent<ServerItem>().data;
        ServerItemData v2 = b.GetComponent<ServerItem>().data;

        if (v1.serverID < v2.serverID) return -1;
        else if (v1.serverID > v2.serverID) return 1;
        return 0;
    }

    void Start()
    {
        // The template is found in AddReference, so this relies on AddReference having run before
        // Start.
        SetServerOptionPrefabDisplay(false);
        makeServerTabs(AllWndInstance.Instance.LoginWndInstance.listAll);
        otherLoginLabel.text = ViSealedDB<UITextStruct>.Data(1606).Name;
        lastLoginLabel.text = ViSealedDB<UITextStruct>.Data(1605).Name;
    }
    /// <summary>
    /// 本地保存的
    /// </summary>
    /// <param name="list"></param>
    void addMyServerTab(List<ServerItemData> list)
    {
        UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
        // SortIndex is the current tab count, so fixed tabs are ordered by when they are added:
        // the first gets 0 and the next gets 1.
        tabData.SortIndex = listTab.Count;
        tabData.TabIndex = (int)TabKey.Tab_Mine;
        tabData.TabName = ViSealedDB<UITextStruct>.Data(1600).Name;
        listTab.Add(tabData);
        // Dictionary.Add throws if the key already exists, whereas the test and recommended tabs
        // use the indexer and overwrite.
        dictEachTabList.Add(tabData.TabIndex, list);
    }

    void addTestTab(List<ServerItemData> list)
    {
        UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
        tabData.SortIndex = listTab.Count;
        tabData.TabIndex = (int)TabKey.Tab_Test;
        tabData.TabName = ViSealedDB<UITextStruct>.Data(1602).Name;
        listTab.Add(tabData);
        dictEachTabList[tabData.TabIndex] = list;
    }

    void addRecommonedTab(List<ServerItemData> list)
    {
        UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
        tabData.SortIndex = listTab.Count;
        tabData.TabIndex = (int)TabKey.Tab_Recommended;
        tabData.TabName = ViSealedDB<UITextStruct>.Data(1601).Name;
        listTab.Add(tabData);
        dictEachTabList[tabData.TabIndex] = list;
    }

    /// <summary>
    /// Reads a comma-separated list of server ids stored in PlayerPrefs under the account string.
    /// Returns null only when nothing is stored. Otherwise it returns the known, valid servers,
    /// which may be an empty list. For "3,x,12" where 12 is unknown, "x" is skipped silently, 12
    /// logs a warning, and the result holds server 3.
    /// </summary>
    List<ServerItemData> getAccountServerList(string strAccount)
    {
        string savedServerKeys = PlayerPrefs.GetString(strAccount);
        if (string.IsNullOrEmpty(savedServerKeys))
        {
            return null;
        }
        string[] serverKeyTexts = savedServerKeys.Split(new char[] { ',' });
        if (serverKeyTexts.Length <= 0) return null;

        List<ServerItemData> list = new List<ServerItemData>();
        for (int i = 0; i < serverKeyTexts.Length; i++)
        {
            int serverKey;
            if (int.TryParse(serverKeyTexts[i], out serverKey))
            {
                ServerItemData data = new ServerItemData();
                // TryGetValue replaces the fresh object made above with the shared instance from
                // dictServer. This is why rows and the "mine" list can later be matched by
                // reference.
                if (AllWndInstance.Instance.LoginWndInstance.dictServer.TryGetValue(serverKey, out data))
                {
                    if (isServerValid(data))
                    {
                        list.Add(data);
                    }
                }
                else
                {
                    HayDebug.LogWarning("saved the server id is not in the total server list!");
                }
            }
        }

        return list;
    }

    bool isServerValid(ServerItemData d)
    {
        // Only a local server is ever rejected, and only outside the editor when
        // OnlyDisplayOutNetDebugServer is set.
        return Application.isEditor || !d.isLocal || !PublishVersion.OnlyDisplayOutNetDebugServer;
    }

    ServerTabListComponent serverTabListComponent;
    /// <summary>
    /// 创建tab
    /// </summary>
    void makeServerTabs(List<ServerItemData> listAll)
    {

        serverTabListComponent = transform.Find("ServerTabs").gameObject.AddComponent<ServerTabListComponent>();
        serverTabListComponent.init();

        List<ServerItemData> recommonedList = new List<ServerItemData>();


        List<ServerItemData> lastLoggedList = getAccountServerList(AllWndInstance.Instance.LoginWndInstance.currentAccount);//本地保存的登陆过的服
        //有保存的账号信息tab为100，否则tab为102;102:推荐服，只有没有保存的账号信息才需要列出推荐服务器
        int defaultTabID = -1;
        // An empty list still counts as saved here, so an account whose saved ids are all unknown
        // gets an empty "mine" tab and no recommended tab.
        if (lastLoggedList != null)
        {
            addMyServerTab(lastLoggedList);
            defaultTabID = (int)TabKey.Tab_Mine;
        }
        else
        {
            // recommonedList is still empty here. The loop below fills the same list object, and
            // the dictionary holds that reference, so the tab shows the recommended servers.
            addRecommonedTab(recommonedList);
            defaultTabID = (int)TabKey.Tab_Recommended;
        }

        //测试服
        if (!PublishVersion.OnlyDisplayOutNetDebugServer || Application.isEditor)
        {
            addTestTab(AllWndInstance.Instance.LoginWndInstance.listLocal);
            if (defaultTabID == -1)
            {
                defaultTabID = (int)TabKey.Tab_Test;
            }
        }

        //服务器分组列表
        int startedCnt = listTab.Count;
        for (int i = 0, iMax = listAll.Count; i < iMax; i++)
        {
            ServerItemData data = listAll[i];
            // The recommended check comes before the local check, so a local server marked
            // recommended still joins the recommended list.
            if (data.isRecommonded)
            {
                recommonedList.Add(data);
            }
            // Local servers never get a group tab; outside the editor they appear only through the
            // test tab's listLocal.
            if (!data.isLocal)
            {
                if (!dictEachTabList.ContainsKey(data.groupID))
                {
                    List<ServerItemData> list = new List<ServerItemData>();
                    UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
                    tabData.SortIndex = startedCnt;
                    tabData.TabIndex = data.groupID;
                    // The tab label shows an id range of ten per group: groupID 3 gives 21 to 30,
                    // and groupID 1 gives 1 to 10.
                    int startID = (data.groupID - 1) * 10 + 1;
                    int endID = data.groupID * 10;
                    tabData.TabName = string.Format(ViSealedDB<UITextStruct>.Data(1603).Name, startID, endID);
                    list.Add(data);
                    dictEachTabList.Add(tabData.TabIndex, list);
                    listTab.Add(tabData);
                }
                else
                {
                    // Later servers of an existing group are appended in listAll order; the grid's
                    // id sort orders them on screen.
                    dictEachTabList[data.groupID].Add(data);
                }
            }
        }

        serverTabListComponent.SetData(listTab, filterServerList, defaultTabID);
    }

    void filterServerList(UITabContainerComponent.TabDataStruct tabData)
    {
        // The "mine" tab uses its own container with a last-login row, so the grid is hidden while
        // it is shown.
        if (tabData.TabIndex == (int)TabKey.Tab_Mine)
        {
            myServerList.SetActive(true);
            _gridServerSet.gameObject.SetActive(false);

            displayMyServerList();
        }
        else
        {
            myServerList.SetActive(false);
            _gridServerSet.gameObject.SetActive(true);

            List<ServerItemData> list;
            // A TabIndex with no list leaves the grid showing the previous tab's rows.
            if (dictEachTabList.TryGetValue(tabData.TabIndex, out list))
            {
                displayServerList(list);
            }

        }
    }




    /// <summary>
    /// Clones the template, which Start leaves inactive, so the clone must be activated. The new
    /// row is placed at zero offset under the parent, and a click on it runs SelectServer.
    /// </summary>
    ServerItem addServerItem(Transform parent, ServerItemData d)
    {
        GameObject go = Instantiate(_serverOptionPrefab) as GameObject;
        go.SetActive(true);
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        ServerItem comp = go.AddComponent<ServerItem>();
        comp.init();
        UIEventListener.Get(go).onClick = SelectServer;
        comp.data = d;
        return comp;
    }

    ServerItemData oldSelectedData = null;

    /// <summary>
    /// Reuses existing rows before cloning new ones. With 5 existing rows and 3 servers, the first
    /// 3 are reassigned and the last 2 get visible set to false. With 7 servers, 2 new rows are
    /// cloned. GetComponentsInChildren(true) also returns inactive rows so they can be reused.
    /// </summary>
    void displayServerList(List<ServerItemData> list)
    {
        _gridServerSet.repositionNow = true;
        ServerItem[] items = _gridServerSet.GetComponentsInChildren<ServerItem>(true);
        int n = list.Count;
        for (int i = 0; i < n; i++)
        {
            if (i >= items.Length)
            {
                ServerItem itemComp = addServerItem(_gridServerSet.transform, list[i]);
                itemComp.visible = true;
            }
            else
            {
                ServerItem itemComp = items[i];
                itemComp.data = list[i];
                itemComp.visible = true;
            }
        }
        for (int i = n, iMax = items.Length; i < iMax; i++)
        {
            if (null != items[i])
            {
                items[i].visible = false;
            }
        }
        // Scrolls the list view back to its start after the contents change.
        _serverListPanel.ResetPosition();
    }

    void displayMyServerList()
    {
        ServerItem lastLoginItem = lastLoginContainer.GetComponentInChildren<ServerItem>();
        ServerItemData lastServer = new ServerItemData();
        // Copies the tab's list so the Remove below does not change the list stored in
        // dictEachTabList.
        List<ServerItemData> list = new List<ServerItemData>(dictEachTabList[(int)TabKey.Tab_Mine]);
        //读取最近一次保存的服务器id
        if (!AllWndInstance.Instance.LoginWndInstance.dictServer.TryGetValue(PlayerPrefs.GetInt(ViConstValueDefine.ServerSaveKey), out lastServer))
        {
            // When the saved last server is unknown and the "mine" list is empty, the method
            // returns and leaves both containers as they were.
            if (list.Count <= 0) return;
            lastServer = list[0];

        }
        if (lastLoginItem == null)
        {

            addServerItem(lastLoginContainer.transform, lastServer).visible = true;
        }
        else
        {
            lastLoginItem.visible = true;
            lastLoginItem.data = lastServer;
        }

        // Removes by reference. Entries in the "mine" list come from dictServer, so the last
        // server is taken out of the "other" rows when it is also in that list.
        list.Remove(lastServer);

        otherLoginContainer.repositionNow = true;
        ServerItem[] serverItemComps = otherLoginContainer.GetComponentsInChildren<ServerItem>(true);
        int n = list.Count;
        for (int i = 0; i < n; i++)
        {
            if (i >= serverItemComps.Length)
            {
                ServerItem itemComp = addServerItem(otherLoginContainer.transform, list[i]);
                itemComp.visible = true;
            }
            else
            {
                ServerItem itemComp = serverItemComps[i];
                itemComp.data = list[i];
                itemComp.visible = true;
            }
        }
        for (int i = n, iMax = serverItemComps.Length; i < iMax; i++)
        {
            if (null != serverItemComps[i])
            {
                serverItemComps[i].visible = false;
            }
        }
    }


    /// <summary>
    /// Marks the clicked server selected, firing its OnSelected. It then looks up the previously
    /// selected server by GameApplication.Instance.ServerIdx and deselects it if it is a different
    /// object. TryGetValue sets oldSelectedData to null when nothing is found, so no deselect
    /// happens in that case.
    /// </summary>
    void SelectServer(GameObject go)
    {
        ServerItem si = go.GetComponent<ServerItem>();
        if (si == null) return;
        ServerItemData d = si.data;
        if (d == null) return;
        d.selected = true;
        AllWndInstance.Instance.LoginWndInstance.dictServer.TryGetValue(GameApplication.Instance.ServerIdx, out oldSelectedData);
        AllWndInstance.Instance.LoginWndInstance.selectedServer = d;
        if (oldSelectedData != null && d != oldSelectedData)
        {
            oldSelectedData.selected = false;
        }
        oldSelectedData = d;
        // Selecting a server also closes the panel the same way a background click does.
        OnReturnButtonClicked(null);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // A click anywhere on the background returns to the login sub-panel without changing the
        // selection.
        UIEventListener.Get(backGroundObj).onClick = OnReturnButtonClicked;
    }

    public override void AddReference()
    {

        returnBtn = transform.Find("ButtonSelectOk").gameObject;
        // The confirm button stays hidden; the panel is left through a selection or a background
        // click.
        returnBtn.SetActive(false);

        backGroundObj = transform.Find("Background").gameObject;
        _serverOptionPrefab = transform.Find("ServerItem").gameObject;
        _serverListPanel = transform.Find("ServerListPanel").GetComponent<UIScrollView>();
        _gridServerSet = transform.Find("ServerListPanel/ServerList").GetComponent<UIGrid>();
        // Custom sorting makes the grid use SortByID whenever it repositions.
        _gridServerSet.sorting = UIGrid.Sorting.Custom;
        _gridServerSet.onCustomSort = SortByID;

        myServerList = transform.Find("ServerListPanel/MyServerList").gameObject;
        lastLoginLabel = myServerList.transform.Find("LastLoginLabel").GetComponent<UILabel>();
        lastLoginContainer = myServerList.transform.Find("LastLoginContainer").gameObject;
        otherLoginLabel = myServerList.transform.Find("OtherLoginLabel").GetComponent<UILabel>();
        otherLoginContainer = myServerList.transform.Find("OtherLoginContainer").GetComponent<UIGrid>();
    }

    public void SetServerOptionPrefabDisplay(bool display)
    {
        // Needs AddReference to have run first, because _serverOptionPrefab is assigned there.
        _serverOptionPrefab.SetActive(display);
    }

    void OnReturnButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
