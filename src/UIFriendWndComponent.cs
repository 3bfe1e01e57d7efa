/*
 * Runs the four-tab friend panel, with tabs for the friend list, introduce, requests and the black
 * list. A tab click sets _pageStatus and calls ActivePage, which moves the selection background
 * onto that button, activates only the matching page component, calls its Show and copies the
 * tab's label into the selection label. While the panel is shown, three data callbacks watch the
 * local player's friend relations, friend applications and today's Tili receive count, refreshing
 * the active page and the SigIcon badges as they change; Hide ends all three. Badge state comes
 * from the friend window's Tili checks, read through AllWndInstance.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriendWndComponent : BaseSubPanelComp
{
    /// <summary>
    /// One value per tab; ActivePage has one branch for each.
    /// </summary>
    private enum PageStatus
    {
        FriendList,
        IntroduceList,
        RequestList,
        BlackList,
    }
    public GameObject friendPageBtn;
    public GameObject introducePageBtn;
    public GameObject requestPageBtn;
    public GameObject blackListPageBtn;
    public GameObject selectPageBG;
    private UILabel selectLabel;
    private UILabel friendLb;
    private UILabel introduceLb;
    private UILabel requestLb;
    private UILabel blackListLb;
    public FriendListComponent friendListComp;
    public IntroducePageComponent introducePageComp;
    public RequestPageComponent requestPageComp;
    public BlackListPageComponent blackListPageComp;
    public UIDragPanelOptimise _dragPanel;
    /// <summary>
    /// The click handlers compare against this value, so clicking the tab that is already showing
    /// does nothing.
    /// </summary>
    private PageStatus _pageStatus = PageStatus.FriendList;
    public List<FriendInfoProperty> propertyList = new List<FriendInfoProperty>();
    private int mMaxTabNum = 3;
    private bool mFirstOpen = true;
    /// <summary>
    /// Starting cap only; Show replaces it with the AddFriendMax of the VipRewardStruct row for the
    /// player's current VIP level.
    /// </summary>
    public int FriendCount = 12;
    /// <summary>
    /// Each holder is attached in Show and ended in Hide, pairing one attach with one End per show
    /// cycle.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _friendListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _requestListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _receiveValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void Show()
    {
        int vip_level = Player.LocalPlayer.Property.VIPLevel.Value;
        // Recomputed on every Show, so a VIP level change takes effect the next time the panel is
        // shown.
        FriendCount = ViSealedDB<VipRewardStruct>.Data(vip_level).AddFriendMax;
        base.Show();
        Player.LocalPlayer.Property.FriendRelationPropertyList.CallbackList.Attach(_friendListUpdateCallBack,
            new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnFriendListUpdated));
        Player.LocalPlayer.Property.FriendApplyPropertyList.CallbackList.Attach(_requestListUpdateCallBack,
                    new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnRequestListUpdated));
        Player.LocalPlayer.Property.TodayTiliReceiveCount.CallbackList.Attach(_receiveValueUpdateCallBack,
            new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnReceiveValueUpdated));

        // Badges are set once here from current data; after that, the update callbacks keep them
        // in step.
        friendPageBtn.transform.Find("SigIcon").gameObject.SetActive(AllWndInstance.Instance.FriendWndInstance.CheckGetAllTiLi() || AllWndInstance.Instance.FriendWndInstance.CheckSendAllTiLi());
        requestPageBtn.transform.Find("SigIcon").gameObject.SetActive(Player.LocalPlayer.Property.FriendApplyPropertyList.Array.Count > 0);
    }

    public override void Hide()
    {
        base.Hide();
        _friendListUpdateCallBack.End();
        _requestListUpdateCallBack.End();
        _receiveValueUpdateCallBack.End();
    }

    private void InitTabLabel()
    {
        // The selection background and each tab button need a child named Label; if Find returns
        // null, the GetComponent call throws.
        selectLabel = selectPageBG.transform.Find("Label").GetComponent<UILabel>();
        friendLb = friendPageBtn.transform.Find("Label").GetComponent<UILabel>();
        introduceLb = introducePageBtn.transform.Find("Label").GetComponent<UILabel>();
        requestLb = requestPageBtn.transform.Find("Label").GetComponent<UILabel>();
        blackListLb = blackListPageBtn.transform.Find("Label").GetComponent<UILabel>();
    }

    public override void AddReference()
    {
        base.AddReference();
        InitTabLabel();
        // Only the first AddReference opens the friend tab. _pageStatus already starts at
        // FriendList, so calling ActivePage directly sets up the pages that the click handler's
        // equality guard would otherwise skip.
        if (mFirstOpen)
        {
            mFirstOpen = false;
            ActivePage(PageStatus.FriendList, friendPageBtn);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Assigning onClick replaces any earlier handler rather than adding one, so repeated calls
        // do not stack handlers.
        UIEventListener.Get(friendPageBtn).onClick = _FriendPageOnClick;
        UIEventListener.Get(introducePageBtn).onClick = _IntroducePageOnClick;
        UIEventListener.Get(requestPageBtn).onClick = _RequestPageOnClick;
        UIEventListener.Get(blackListPageBtn).onClick = _BlackListPageOnClick;
    }

    private void _BlackListPageOnClick(GameObject go)
    {
        if (_pageStatus != PageStatus.BlackList)
        {
            _pageStatus = PageStatus.BlackList;
            ActivePage(_pageStatus, go);
        }
    }

    public void _BackBtnOnClick(GameObject go)
    {
        // Also reached from the bottom bar's close callback in UIFriendWnd, in which case go is
        // null.
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }

    public void _FriendPageOnClick(GameObject go)
    {
        if (_pageStatus != PageStatus.FriendList)
        {
            _pageStatus = PageStatus.FriendList;
            ActivePage(_pageStatus, go);
        }
    }

    public void _IntroducePageOnClick(GameObject go)
    {
        if (_pageStatus != PageStatus.IntroduceList)
        {
            _pageStatus = PageStatus.IntroduceList;
            ActivePage(_pageStatus, go);
        }
    }

    public void _SwitchToSupportPage()
    {
        // Behaves like the introduce tab click but anchors the selection background on
        // introducePageBtn, so code can call it without a click event.
        if (_pageStatus != PageStatus.IntroduceList)
        {
            _pageStatus = PageStatus.IntroduceList;
            ActivePage(_pageStatus, introducePageBtn);
        }
    }

    public void _RequestPageOnClick(GameObject go)
    {
        if (_pageStatus != PageStatus.RequestList)
        {
            _pageStatus = PageStatus.RequestList;
            ActivePage(_pageStatus, go);
        }
    }

    private void ActivePage(PageStatus pageStatus, GameObject go)
    {
        // The selection background takes the chosen button's local position, so it sits over that
        // tab.
        selectPageBG.transform.localPosition = go.transform.localPosition;
        if (pageStatus == PageStatus.FriendList)
        {
            // Each branch activates its page before calling Show, so Show runs on an active
            // GameObject, and it deactivates the other three pages.
            friendListComp.gameObject.SetActive(true);
            introducePageComp.gameObject.SetActive(false);
            requestPageComp.gameObject.SetActive(false);
            blackListPageComp.gameObject.SetActive(false);
            friendListComp.Show();
            selectLabel.text = friendLb.text;
        }
        else if (pageStatus == PageStatus.IntroduceList)
        {
            friendListComp.gameObject.SetActive(false);
            introducePageComp.gameObject.SetActive(true);
            requestPageComp.gameObject.SetActive(false);
            blackListPageComp.gameObject.SetActive(false);
            introducePageComp.Show();
            selectLabel.text = introduceLb.text;
        }
        else if (pageStatus == PageStatus.RequestList)
        {
            friendListComp.gameObject.SetActive(false);
            introducePageComp.gameObject.SetActive(false);
            requestPageComp.gameObject.SetActive(true);
            blackListPageComp.gameObject.SetActive(false);
            requestPageComp.Show();
            selectLabel.text = requestLb.text;
        }
        else if (pageStatus == PageStatus.BlackList)
        {
            friendListComp.gameObject.SetActive(false);
            introducePageComp.gameObject.SetActive(false);
            requestPageComp.gameObject.SetActive(false);
            blackListPageComp.gameObject.SetActive(true);
            blackListPageComp.Show();
            selectLabel.text = blackListLb.text;
        }
    }

    private void _OnFriendListUpdated(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Only the visible friend page is rebuilt, but the badge and the friend count are updated
        // whichever tab is showing.
        if (_pageStatus == PageStatus.FriendList)
        {
            friendListComp.InitView();
        }

        friendPageBtn.transform.Find("SigIcon").gameObject.SetActive(AllWndInstance.Instance.FriendWndInstance.CheckGetAllTiLi() || AllWndInstance.Instance.FriendWndInstance.CheckSendAllTiLi());

        friendListComp.UpdateFriendNum();
    }
    
    private void _OnRequestListUpdated(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The request page is rebuilt only while it is showing; the badge below is updated in
        // every case.
        if (_pageStatus == PageStatus.RequestList)
        {
            requestPageComp.SetFriendList();
        }
        // The badge shows while at least one friend application exists; a count of 0 hides it.
        requestPageBtn.transform.Find("SigIcon").gameObject.SetActive(Player.LocalPlayer.Property.FriendApplyPropertyList.Array.Count > 0);
    }

    private void _OnReceiveValueUpdated(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // A change in the receive count refreshes only the friend page's number; the friend tab
        // badge is not recomputed here.
        friendListComp.UpdateReceiveTiliNum();
    }

    private void _OnIntroduceListUpdated(uint eventID, ViReceiveDataNode node, object oldObject)
    {
    }
}
