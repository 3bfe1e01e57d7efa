/*
 * Popup that lists the items of one RewardStruct and, depending on the reward status, offers a
 * claim button. Show runs ShowDilog to find its widgets, and SetData must come after Show because
 * initView writes into those widgets. The item heads it creates go back to the shared pool when
 * listeners are removed.
 */
using System.Collections.Generic;

using UnityEngine;


public class UIRoundRewardCompent : BaseWinPanel {

    GameObject AgainButtonPanel;
    GameObject RewardLock;
    GameObject RewardBtn;
    int _rewardStatus;
    RewardStruct _rewardStruct;
    int mRandkID;
    public UIGrid _itemGrid;
    UILabel Stage;
    List<GameObject> itemHeads = new List<GameObject>();

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // Returns every created head to the pool and empties the list, so the next SetData starts
        // with no heads.
        for (int index = 0; index < itemHeads.Count; ++ index) {
            UICommonItemHeadComponent.AddObjPools(itemHeads[index]);
        }
        itemHeads.Clear();
    }


    public override void Show()
    {
        base.Show();
        ShowDilog();
    }

    public void _BackBtnOnClick(GameObject go)
    {

        CloseWnd();
    }
    void CloseWnd()
    {
        // Closing is done by calling Back on the parent controller.
        _GetController().GetParent().Back();
    }
    public void ShowDilog()
    {
        AgainButtonPanel = transform.Find("AnchorCenter/AgainButtonPanel").gameObject;
        AgainButtonPanel.SetActive(false);
        RewardLock = transform.Find("AnchorCenter/NormalButtonPanel/RewardLock").gameObject;
        RewardBtn = transform.Find("AnchorCenter/NormalButtonPanel/RewardBtn").gameObject;
        _itemGrid = transform.Find("AnchorCenter/Panel/UIGrid").GetComponent<UIGrid>();
        Stage = transform.Find("AnchorCenter/StageTip").GetComponent<UILabel>();

        UIEventListener.Get(transform.Find("Cover/Background").gameObject).onClick = _BackBtnOnClick;

    }
    public void OnClickGetReward(GameObject go)
    {
        // Sends the claim request for the stored ID, then closes without waiting for a reply.
        PlayerCellInvoker.PlayerRequestReceiveScoreReward(Player.LocalPlayer, (uint)mRandkID);
        CloseWnd();
    }
    void initView()
    {
        List<GameObject> itemList = UICommonItemHeadComponent.createItemList(_itemGrid.transform, _rewardStruct, true, false);
        // Each head is activated, reset to unit scale and zero position before the grid
        // repositions it, and made draggable within the scroll view.
        for (int index = 0; index < itemList.Count; ++index)
        {
            GameObject tempObj = itemList[index];
            tempObj.SetActive(true);
            tempObj.transform.localScale = Vector3.one;
            tempObj.transform.localPosition = new Vector3(0, 0, 0);
            tempObj.AddComponent<UIDragScrollView>();
            itemHeads.Add(tempObj);
        }
        Stage.text = _rewardStruct.Name;

        // Status 1 shows the claim button and wires its click; status 2 only relabels the lock;
        // any other status leaves the widgets as they were.
        if (_rewardStatus == 1)
        {
            RewardBtn.SetActive(true);
            RewardLock.SetActive(true);
            UIEventListener.Get(RewardBtn).onClick = OnClickGetReward;
        }
        else if (_rewardStatus == 2)
        {
            RewardLock.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(102000);
        }
        _itemGrid.Reposition();

    }
    public void SetData(
        int rankId,
        int rewardStatus,
        RewardStruct  rewardStruct,
        UIDelegate.Dele<System.Collections.ArrayList> callBack = null,
        System.Collections.ArrayList callBackData = null,
        UIDelegate.Dele<System.Collections.ArrayList> callBack2 = null,
        System.Collections.ArrayList callBackData2 = null)

    {
        mRandkID = rankId;
        _rewardStatus = rewardStatus;
        _rewardStruct = rewardStruct;
        initView();
    }

}
