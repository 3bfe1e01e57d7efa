/*
 * Draws one level reward row in the drag panel. SetData takes its LevelRewardStruct from the
 * parent component by index and finds the player's record by ID. It draws the row for
 * LevelRewardState.received, .receive or any other value, then attaches a callback to that
 * record's ReceiveState. Later changes redraw the row and refresh the welfare window's tabs. The
 * claim button sends a request by ID, and CreateReward rebuilds the item list from scratch on each
 * call.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelRewardItem : MonoBehaviour
{
    /// <summary>
    /// Must be set: SetData reads entries through it.
    /// </summary>
    public LevelRewardComponent mlevelRewardComp;
    public UILabel mLevelText;
    public UILabel mBtnText;
    public GameObject getRewardBtn;
    public GameObject disableRewardBtn;
    public GameObject doneRewardBtn;

    public GameObject scrollPanelTemp;
    public UIDragPanelOptimise uiDragPanel;

    public UILabel labelRewardDetail;

    private int mIndex;
    private LevelRewardStruct mReward;
    /// <summary>
    /// The last drawn receive state.
    /// </summary>
    private int mRewardState;

    private ReceiveDataLevelRewardProperty property;

	/// <summary>
	/// One callback per row, attached to a single record's ReceiveState at a time and detached by
	/// End.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> ReceiveStateUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();

    #region public function
    public void Init()
    {
        AddEventListener();
    }

    public void SetData(int index)
    {
        mIndex = index;
        mReward = mlevelRewardComp.GetLevelReward(mIndex);

        ViStreamUInt32 key = new ViStreamUInt32((uint)mReward.ID);
        Player.LocalPlayer.Property.LevelRewardPropertyList.TryGetValue(key, out property);
		// The previous attachment is ended first, so a reused row follows only its current entry.
		ReceiveStateUpdateCallBack.End();
        // With no player data for this level, the row shows the unclaimable state and no callback
        // is attached.
        if (property == null)
        {
            ShowRewardState(0);
            return ;
        }
        mRewardState = property.ReceiveState.Value;

        ShowRewardState(mRewardState);

		property.ReceiveState.CallbackList.Attach(ReceiveStateUpdateCallBack, OnReceiveStateUpdateCallBack);
    }
    #endregion

    #region private function
    public void AddEventListener()
    {
        // Assigned, not added, so calling Init on every panel refresh does not stack handlers.
        UIEventListener.Get(getRewardBtn).onClick = _RewardOnClick;
    }

    

    public void RemoveEventListener()
    {
		// Only the receive-state callback is ended; the button handler stays assigned.
		ReceiveStateUpdateCallBack.End();
    }

    private void _RewardOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestLevelReward(Player.LocalPlayer, (uint)mReward.ID);
    }

    private void _GoLevelUpOnClick(GameObject go)
    {
        mlevelRewardComp.GoLevelUpWnd();
    }

	private void OnReceiveStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
        // The record is looked up again by ID rather than taken from node.
        ViStreamUInt32 key = new ViStreamUInt32((uint)mReward.ID);
        Player.LocalPlayer.Property.LevelRewardPropertyList.TryGetValue(key, out property);

        mRewardState = property.ReceiveState.Value;
        ShowRewardState(mRewardState);
        // Every state change also refreshes the welfare window's tabs.
        AllWndInstance.Instance.ActivityWelfareInstance.RefreshTab();
	}

    private void ShowRewardState(int mRewardState)
    {        
        // The switch reads the parameter, which hides the field of the same name.
        switch (mRewardState)
        {
            case (int)LevelRewardState.received:
                doneRewardBtn.SetActive(true);
                getRewardBtn.SetActive(false);
                disableRewardBtn.SetActive(false);
                mBtnText.text = string.Empty;
                break;
            case (int)LevelRewardState.receive:
                doneRewardBtn.SetActive(false);
                getRewardBtn.SetActive(true);
                disableRewardBtn.SetActive(false);
                mBtnText.text = ViSealedDB<UITextStruct>.Data(1501).Name;
                break;
            default:
                doneRewardBtn.SetActive(false);
                getRewardBtn.SetActive(false);
                disableRewardBtn.SetActive(true);
                mBtnText.text = ViSealedDB<UITextStruct>.Data(1502).Name;
                break;
        }
    }

    public void CreateReward(RewardStruct RewardItem)
    {        
        // Old clones are removed first, so a row reused by the panel does not stack lists.
        ClearReward();

        // Cloned under the template's parent, but ClearReward looks under the child Reward, so the
        // template must sit directly under it and must not itself be named ScrollPanel.
        GameObject item = GameObject.Instantiate(scrollPanelTemp.gameObject) as GameObject;
        item.name = "ScrollPanel";
        item.transform.parent = scrollPanelTemp.transform.parent;
        item.transform.localPosition = scrollPanelTemp.transform.localPosition;
        item.transform.localScale = scrollPanelTemp.transform.localScale;
        UIGrid grid = item.transform.Find("UIGrid").GetComponent<UIGrid>();

        List<GameObject> list = CreateItemList(grid.transform, RewardItem);

        for (int i = 0;i < list.Count; i++)
        {
            GameObject go = list[i];
            go.name = i.ToString();
            // Heads here are scaled to 0.8 and named by their index among the valid nodes.
            go.transform.localScale = new Vector3(.8f, .8f, 1f);
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.SetActive(true);
        }

        item.SetActive(true);
    }

    #region
    //CreateItemList 跟 FundRewardItem 重复的逻辑
    List<GameObject> CreateItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < rewardStruct.RewardNodeList.Length; ++i)
        {
            RewardStruct.RewardNode node = rewardStruct.RewardNodeList[i];
            // Zero or negative counts and zero IDs are skipped; e.g. nodes (A,3),(B,0) give one
            // head.
            if (node.ItemCount <= 0 || node.ItemID == 0)
            {
                continue;
            }

            GameObject go = UICommonItemHeadComponent.CreateItemGameObject(parentTransform, (GameItemType)node.ItemType.Value,node.ItemID,node.ItemCount, hasTips);
            // Every head gets a new UIDragPanelOptimiseContent linked to uiDragPanel.
            UIDragPanelOptimiseContent content = go.AddComponent<UIDragPanelOptimiseContent>();
            content.uiDragPanelOptimise = uiDragPanel;

            list.Add(go);
        }

        return list;
    }
    #endregion
    public void ClearReward()
    {
        List<GameObject> tranArray = new List<GameObject>();
        // Every child named ScrollPanel is collected, however many there are, and destroyed after
        // the loop; Destroy takes effect at the end of the frame.
        foreach (Transform node in this.transform.Find("Reward"))
        {
            if (node.name == "ScrollPanel")
            {
                tranArray.Add(node.gameObject);
            }
        }
        for (int i = 0; i < tranArray.Count; i++)
        {
            Destroy(tranArray[i]);
        }
    }
	#endregion
}
