/*
 * Shows the world boss task rewards in two tabs and lets the player claim finished tasks. One tab
 * is built from the root window's GxTaskIdArray and the other from its DmTaskIdArray. Show loads
 * the tab texts. ShowWindow then wires the tab buttons and selects tab 0, whose handler builds the
 * id list and restarts a coroutine that passes it to the drag panel. The panel calls
 * _OnRefreshItemCallback for each row, which sets the row's state from the player's daily task
 * properties and fills its reward grid. BtnList collects the rows so that ReceiveRewardResult can
 * find a claimed task's row, and both tab red dots are recomputed after claims and on daily task
 * updates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIWorldBossRewardCompoment : BaseWinPanel
{

    private UILabel titleLabel;
    private UITable Table;
    private GameObject RuleItemPrefab;
    private int titlelId;
    private int startId;
    private int endId;
    private int contentID;

    private GameObject mSelectTabGrid;
    private GameObject miSeledctGrid;

    private GameObject GetBtn;
    private GameObject SpriteGet;
    private GameObject SpriteNotGet;

    private UIDragPanelOptimise dragPanel;
    private UIWorldBossWnd mRootWnd;

    public UIGrid _itemGrid;
    RewardStruct _rewardStruct;
    List<GameObject> listItems;

    /// <summary>
    /// Index of the selected tab. It is 0 or 1, because it is read from the tab buttons' parameters
    /// and used as an index into the two-element string arrays below.
    /// </summary>
    int curType = 0;

    string[] strMsgNotice = new string[] { string.Empty, string.Empty };
    string[] strBaseDes = new string[] { string.Empty, string.Empty };
    Color mSrcColor = new Color(148f / 255f, 170f / 255f, 204f / 255f);

    UILabel lastSeclect;

    List<GameObject> BtnList = new List<GameObject>();

    public override void Show()
    {
        // Element 0 serves tab 0 and element 1 serves tab 1. These must be filled before
        // ShowWindow, because selecting tab 0 reads them at once.
        strBaseDes[0] = _GetTextName(10518);
        strBaseDes[1] = _GetTextName(10519);
        strMsgNotice[0] = _GetTextName(10520);
        strMsgNotice[1] = _GetTextName(10521);
        base.Show();
        mRootWnd = AllWndInstance.Instance.WorldBossWnd;
        ShowWindow();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void ShowWindow()
    {
        // Tip0 and Tip1 are assigned here, so ReceiveRewardResult and the daily task callback can
        // only run after ShowWindow.
        Transform mTabBar = this.transform.Find("World/P_TabContainer");
        titleLabel = this.transform.Find("World/titlePanel/LabelTitle").GetComponent<UILabel>();
        miSeledctGrid = mTabBar.Find("TabSelectView").gameObject;
        mSelectTabGrid = mTabBar.Find("TabGrid/0").gameObject;
        mSelectTabGrid.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(10516);

        mTabBar.Find("TabGrid/1/Label").GetComponent<UILabel>().text = _GetTextName(10522);
        Transform itemBar = mTabBar.Find("TabGrid");

        Tip0 = mTabBar.Find("TabGrid/0/Tip").gameObject;
        Tip0.SetActive(AllWndInstance.Instance.WorldBossWnd.GetBossTaskGxRedState());
        Tip1 = mTabBar.Find("TabGrid/1/Tip").gameObject;
        Tip1.SetActive(AllWndInstance.Instance.WorldBossWnd.GetBossTaskDmRedState());

        dragPanel = this.transform.Find("World/Panel").GetComponent<UIDragPanelOptimise>();

        // Each tab's click parameter is its child index, and OntouchTab turns that index into
        // curType.
        for (int i = 0; i < itemBar.childCount; i++)
        {
            var select = itemBar.GetChild(i).gameObject;
            UIEventListener.Get(select).onClick = OntouchTab;
            UIEventListener.Get(select).parameter = i;
            // Tab 0 is selected directly, so the list is populated without a click.
            if (i == 0)
            {
                OntouchTab(select);
            }
        }
    }

    IEnumerator initDragPanel(List<int> list)
    {
        // BtnList is emptied before the panel starts refreshing rows, so it holds only the rows of
        // the current tab.
        BtnList.Clear();
        dragPanel.Begin(list, _OnRefreshItemCallback, 3, curType.ToString());
        yield return null;
    }

    public void InitRewardPage(List<int> content)
    {
        // Stopping the named coroutine before starting it again keeps at most one pending panel
        // rebuild when tabs are switched quickly.
        StopCoroutine("initDragPanel");
        StartCoroutine("initDragPanel", content);
    }

    public void ReceiveRewardResult(uint taskId)
    {
        foreach (GameObject item in BtnList)
        {
            // A row that returned early in the refresh callback never got a uint parameter, so
            // such rows are skipped before the cast.
            if (UIEventListener.Get(item).parameter is uint && (uint)UIEventListener.Get(item).parameter == taskId)
            {
                GameObject sprGet = item.transform.Find("SpriteBg/SpriteGet").gameObject;
                GameObject btnGet = item.transform.Find("SpriteBg/GetBtn").gameObject;
                sprGet.SetActive(true);
                btnGet.SetActive(false);
                break;
            }
        }
        // After a claim the task properties have changed, so both tabs' red dots are recomputed
        // from the root window.
        Tip0.SetActive(AllWndInstance.Instance.WorldBossWnd.GetBossTaskGxRedState());
        Tip1.SetActive(AllWndInstance.Instance.WorldBossWnd.GetBossTaskDmRedState());
    }

    private bool IsTabRedDotTipsShow()
    {
        bool ret = false;
        foreach (GameObject item in BtnList)
        {
            uint id = (uint)UIEventListener.Get(item).parameter;
            ReceiveDataTaskProperty p = mRootWnd.GetTaskProperty(id);
            if (p != null)
            {
                if (p.IsTaskCompleted.Value == 1 && p.IsTaskReceived.Value == 0)
                {
                    return true;
                }
            }
        }
        return ret;
    }

    public void GetRewardClick(GameObject go)
    {
        // The analytics event is only sent for players above level 20. The claim request below is
        // sent at any level.
        if (Player.LocalPlayer.Level > 20)
        {
            TalkingDataGA.OnEvent("2016");
        }
        // The task id comes from the button's parameter, which _OnRefreshItemCallback set. The
        // row's display is not changed here.
        PlayerCellInvoker.PlayerReceiveTaskReward(Player.LocalPlayer, (uint)UIEventListener.Get(go).parameter);
    }

    void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // dataElement is an int because OntouchTab builds the list as List<int> from the uint id
        // arrays.
        int i = (int)dataElement;
        Debug.Log("_OnRefreshItemCallback" + i);
        UILabel LabelName = go.transform.Find("SpriteBg/SpritefontBg/LabelName").GetComponent<UILabel>();
        LabelName.text = strBaseDes[curType];
        UILabel LabelGxNum = go.transform.Find("SpriteBg/SpritefontBg/LabelGxNum").GetComponent<UILabel>();
        UILabel LabelCurNum = go.transform.Find("SpriteBg/SpritefontBg/LabelCurNum").GetComponent<UILabel>();
        GameObject GetBtn = go.transform.Find("SpriteBg/GetBtn").gameObject;
        GameObject SpriteGet = go.transform.Find("SpriteBg/SpriteGet").gameObject;
        GameObject SpriteNotGet = go.transform.Find("SpriteBg/SpriteNotGet").gameObject;

        // The row is recorded even when the early return below skips it, so BtnList can hold rows
        // without a uint parameter.
        BtnList.Add(go);

        Vector3 vec= LabelGxNum.transform.localPosition;
        // This places the required-count label directly after the name text. For example, a name
        // width of 120 at x = 10 gives x = 130.
        LabelGxNum.transform.localPosition=new Vector3(LabelName.width+LabelName.transform.localPosition.x,vec.y,vec.z);

        _itemGrid = go.transform.Find("SpriteBg/Gridcell").GetComponent<UIGrid>();

        TaskStruct ts = mRootWnd.GetTaskInfoById((uint)i);
        ReceiveDataTaskProperty p = mRootWnd.GetTaskProperty((uint)i);
        // With no matching daily task property the row keeps whatever state it had, and no click
        // handler or parameter is set on it.
        if (p == null)
        {
            return;
        }
        // The id is stored on both the button and the row: GetRewardClick reads the button, and
        // ReceiveRewardResult matches on the row.
        UIEventListener.Get(GetBtn).parameter = (uint)i;
        UIEventListener.Get(go).parameter = (uint)i;
        UIEventListener.Get(GetBtn).onClick = GetRewardClick;

        GetBtn.SetActive(false);
        SpriteGet.SetActive(false);

        // Exactly one of the three markers ends up visible: not completed, completed and unclaimed
        // (the claim button), or claimed.
        if (p.IsTaskCompleted.Value == 0)
        {
            SpriteNotGet.SetActive(true);
        }
        else
        {
            SpriteNotGet.SetActive(false);
            if (p.IsTaskReceived.Value == 0)
            {
                GetBtn.SetActive(true);
            }
            else
            {
                SpriteGet.SetActive(true);
            }
        }

        LabelCurNum.text = string.Format("({0}/{1})", p.TaskCount.Value, p.TaskMaxCount.Value);
        // Tab 1 shows NeedCount as a percentage. For example, 30 becomes "30%" on tab 1 and "30"
        // on tab 0.
        if (curType == 0)
        {
            LabelGxNum.text = ts.NeedCount.ToString();
        }
        else
        {
            LabelGxNum.text = ts.NeedCount.ToString() + "%";
        }

        initGridItem(i);
    }

    public void OntouchTab(GameObject go)
    {
        // This restores the previous tab's label colour before the new tab's label is turned
        // white.
        if (lastSeclect != null)
        {
            lastSeclect.color = mSrcColor;
        }
        // The selection highlight is reparented under the clicked tab and zeroed, so it sits on
        // that tab.
        miSeledctGrid.transform.parent = go.transform;
        lastSeclect = go.transform.Find("Label").GetComponent<UILabel>();
        lastSeclect.color = Color.white;
        miSeledctGrid.SetActive(true);
        miSeledctGrid.transform.localPosition = Vector3.zero;
        curType = (int)UIEventListener.Get(go).parameter;
        titleLabel.text = strMsgNotice[curType];

        // The uint ids are converted to int for the drag panel list, and _OnRefreshItemCallback
        // converts them back to uint.
        List<int> list = new List<int>();
        if (curType == 0)
        {
            foreach (uint i in mRootWnd.GxTaskIdArray)
            {
                list.Add((int)i);
            }
        }
        else
        {
            foreach (uint i in mRootWnd.DmTaskIdArray)
            {
                list.Add((int)i);
            }
        }
        InitRewardPage(list);
    }

    public override void AddReference()
    {
        base.AddReference();
        _backBtn = base.transform.Find("World/Close").gameObject;
    }

    public void SetData(int titlelId, int startId, int endId)
    {
        this.titlelId = titlelId;
        this.startId = startId;
        this.endId = endId;
    }
    /// <summary>
    /// These are red-dot markers on tab 0 and tab 1, set in ShowWindow.
    /// </summary>
    GameObject Tip0;
    GameObject Tip1;

    void initGridItem(int id)
    {
        _rewardStruct = mRootWnd.GetTaskInfoById((uint)id).TaskReward.PData;

        // Rows are reused by the drag panel, so the previous task's reward items are removed
        // before new ones are created.
        for (int i = 0; i < _itemGrid.transform.childCount; ++i)
        {
            GameObject.Destroy(this._itemGrid.transform.GetChild(i).gameObject);
        }
        // Destroy only takes effect at the end of the frame. Detaching makes the grid empty
        // immediately, so the new items and Reposition do not count the old ones.
        this._itemGrid.transform.DetachChildren();

        listItems = UICommonItemHeadComponent.createItemList(_itemGrid.transform, _rewardStruct, true, false);

        for (int i = 0; i < listItems.Count; i++)
        {
            GameObject go = listItems[i];
            go.SetActive(true);
            // Every reward item is shrunk to 0.8 scale and reset to the origin, leaving the final
            // placement to Reposition.
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            go.transform.localPosition = new Vector3(0, 0, 0);

        }
        this._itemGrid.Reposition();
    }

    public void SetData(int titleID, int contentID)
    {

    }

    void _BackBtnOnClick(GameObject go)
    {
        // The root window's component refreshes its red state before this panel navigates back
        // through its controller's parent.
        mRootWnd.Comp.upDateRedState();
        _GetController().GetParent().Back();
    }

    GameObject _backBtn;

    public override void AddEventListener()
    {
        base.AddEventListener();

        // _backBtn is assigned in AddReference, so AddReference must run before this.
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;

        // This subscription is ended in RemoveEventListener through the same callback object.
        Player.LocalPlayer.Property.DailyTaskPropertyList.CallbackList.Attach(_dailyTaskEventUpdateCallBack, _dailyTaskUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _dailyTaskEventUpdateCallBack.End();
    }

    ViAsynCallback<ViReceiveDataNode, object> _dailyTaskEventUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Any daily task change recomputes both tab dots. The rows themselves are left as they are.
    /// </summary>
    void _dailyTaskUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        Tip0.SetActive(AllWndInstance.Instance.WorldBossWnd.GetBossTaskGxRedState());
        Tip1.SetActive(AllWndInstance.Instance.WorldBossWnd.GetBossTaskDmRedState());
    }
}
