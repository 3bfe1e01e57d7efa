/*
 * Shows one reward row whose data is either a ServerStartRewardStruct or a GrowPlanCountStruct.
 * SetData stores the data and draws the claim state; only in the Qulified state does the button
 * get a click handler, with the data bound to the button. The handler reads that data back and
 * sends a claim request by its ID. CreateReward fills the row's item list from a RewardStruct,
 * cloning a template scroll panel once and reusing its heads across calls; ClearReward destroys
 * that clone so the next call builds a new one.
 */
using System.Collections.Generic;

using UnityEngine;


public class FundRewardItem : MonoBehaviour
{
	public UILabel LblTitle;
	public UIButton BtnGet;
	public UILabel LblBtnGet;
	public GameObject doneRewardBtn;

	public GameObject scrollPanelTemp;
	public UIDragPanelOptimise uiDragPanel;

    public UILabel labelRewardDetail;

	/// <summary>
	/// The entry last passed to SetData; bound to the button in the Qulified state.
	/// </summary>
	private ViSealedData mData;

	private ActivityManager.GrowthPlanRewardState mRewardState;

	/// <summary>
	/// Clone of scrollPanelTemp, made by the first CreateReward and kept until ClearReward.
	/// </summary>
	private GameObject _scrollPanel = null;

    /// <summary>
    /// Heads in the clone's grid, in display order; CreateItemList reuses them by position.
    /// </summary>
    private List<UICommonItemHeadComponent> _listRewardHead = new List<UICommonItemHeadComponent>();

	#region public function
	public void Init()
	{
		AddEventListener();
	}

	public void Release()
	{
		RemoveEventListener();
	}
	#endregion

	#region public function
	/// <summary>
	/// Server-start entries go through ShowRewardState, whose handler sends
	/// PlayerRequestReceiveGrowthPlan.
	/// </summary>
	public void SetData(ServerStartRewardStruct ssrs)
	{
		mData = ssrs;
		ShowRewardState(ActivityManager.Instance.GetState(ssrs));
	}

	/// <summary>
	/// Count entries go through ShowPopuRewardState, whose handler sends
	/// PlayerRequestReceiveGrowthPlanCount.
	/// </summary>
	public void SetData(GrowPlanCountStruct gpcs)
    {
        mData = gpcs;
        ActivityManager.GrowthPlanRewardState state = ActivityManager.Instance.GetState(gpcs);
        ShowPopuRewardState(state);
	}

	public void AddEventListener()
	{
	}

	public void RemoveEventListener()
	{
	}

	public void ShowRewardState(ActivityManager.GrowthPlanRewardState state)
	{
		// Cleared first so a button that was Qulified earlier does not keep its handler.
		UIEventListener.Get(BtnGet.gameObject).onClick = null;
	
		switch(state)
		{
			// Colleted shows only the done marker; Qulified shows an enabled button with a claim
			// handler; any other state shows the button disabled with no handler.
			case ActivityManager.GrowthPlanRewardState.Colleted:
                doneRewardBtn.SetActive(true);
                BtnGet.gameObject.SetActive(false);		
                break;
			case ActivityManager.GrowthPlanRewardState.Qulified:
                doneRewardBtn.SetActive(false);
                BtnGet.gameObject.SetActive(true);
                LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(424);
                UIEventListener.Get(BtnGet.gameObject).onClick = new UIEventListener.VoidDelegate(OnGetGrowthPlanRewardBtnClick);
                ActivityHelper.SetBindData(BtnGet.gameObject, mData);
                ActivityHelper.SetUIButtonStateFor146(BtnGet, true);		
                break;
			default:			
                doneRewardBtn.SetActive(false);
                BtnGet.gameObject.SetActive(true);
                LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(1502);
                ActivityHelper.SetUIButtonStateFor146(BtnGet, false);							
                break;	
        }
	}

    public void ShowPopuRewardState(ActivityManager.GrowthPlanRewardState state)
    {
        // Same layout as ShowRewardState; only the click handler and the request it sends differ.
        UIEventListener.Get(BtnGet.gameObject).onClick = null;

        switch (state)
        {
            case ActivityManager.GrowthPlanRewardState.Colleted:
                doneRewardBtn.SetActive(true);
                BtnGet.gameObject.SetActive(false);
                break;
            case ActivityManager.GrowthPlanRewardState.Qulified:
                doneRewardBtn.SetActive(false);
                BtnGet.gameObject.SetActive(true);
                LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(424);
                UIEventListener.Get(BtnGet.gameObject).onClick = new UIEventListener.VoidDelegate(OnGetPopuRewardBtnClick);
                ActivityHelper.SetBindData(BtnGet.gameObject, mData);
                ActivityHelper.SetUIButtonStateFor146(BtnGet, true);
                break;
            default:
                doneRewardBtn.SetActive(false);
                BtnGet.gameObject.SetActive(true);
                LblBtnGet.text = ActivityHelper.GetStrFromUITextStruct(1502);
                ActivityHelper.SetUIButtonStateFor146(BtnGet, false);
                break;
        }
    }
    #endregion

    #region private function
    private void OnGetGrowthPlanRewardBtnClick(GameObject go)
	{
        // Reads the data bound by the show method; nothing is sent if no data is bound.
        ViSealedData data = (ViSealedData)ActivityHelper.GetBindData(go);
        if(data != null)
        {
            TalkingDataGA.OnEvent("2028");
            // Opens the waiting window with 5f before sending; the count handler below sends
            // without it.
            XLUtils.ShowUIWaitingResponseWnd(5f);
            PlayerCellInvoker.PlayerRequestReceiveGrowthPlan(Player.LocalPlayer, (uint)data.ID);
        }
	}

    private void OnGetPopuRewardBtnClick(GameObject go)
    {
        ViSealedData data = (ViSealedData)ActivityHelper.GetBindData(go);
        if (data != null)
        {
            TalkingDataGA.OnEvent("2029");   
            PlayerCellInvoker.PlayerRequestReceiveGrowthPlanCount(Player.LocalPlayer, (uint)data.ID);
        }
    }

	public void CreateReward(RewardStruct RewardItem)
	{
		if(RewardItem == null)
		{
			return;
		}

		if(null == _scrollPanel)
		{
			// Cloned under the template's parent with its position and scale, leaving the template
			// itself untouched.
			_scrollPanel = GameObject.Instantiate(scrollPanelTemp.gameObject) as GameObject;
			_scrollPanel.name = "ScrollPanel";
			_scrollPanel.transform.parent = scrollPanelTemp.transform.parent;
			_scrollPanel.transform.localPosition = scrollPanelTemp.transform.localPosition;
			_scrollPanel.transform.localScale = scrollPanelTemp.transform.localScale;
		}
		
		if(_scrollPanel != null)
		{
            // The clone must have a direct child named UIGrid.
            UIGrid grid = _scrollPanel.transform.Find("UIGrid").GetComponent<UIGrid>();
			if(grid != null)
			{
                CreateItemList(grid.transform,RewardItem);
				_scrollPanel.SetActive(true);
			}
		}
	}

    void CreateItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true)
    {
        // tmp counts the valid nodes so far and is the index of the next head to fill.
        int length = rewardStruct.RewardNodeList.Length;
        int tmp = 0;
        // All heads are hidden first; the loop then shows only as many as there are valid nodes.
        for(int j=0;j<_listRewardHead.Count;j++)
        {
            _listRewardHead[j].gameObject.SetActive(false);
        }
        for(int i=0;i<length;i++)
        {
            RewardStruct.RewardNode node = rewardStruct.RewardNodeList[i];
            // Nodes with a zero count or ID are skipped. E.g. nodes (A,2),(B,0),(C,1) with three
            // old heads: heads 0 and 1 show A and C, and head 2 stays hidden.
            if(node.ItemCount > 0 && node.ItemID > 0)
            {
                // Existing heads are reused by position; extra heads left from a longer earlier
                // list are hidden, not removed.
                if(_listRewardHead.Count <= tmp)
                {                    
                    // A new head receives its data at creation, so only reused heads need SetData;
                    // hasTips applies only to new heads.
                    GameObject go = UICommonItemHeadComponent.CreateItemGameObject(parentTransform,(GameItemType)node.ItemType.Value,node.ItemID,node.ItemCount, hasTips);
                    go.name = tmp.ToString();
                    go.transform.localScale = new Vector3(0.9f,0.9f,1f);
                    go.transform.localPosition = new Vector3(0, 0, 0);
                    go.SetActive(true);

                    UICommonItemHeadComponent head = go.GetComponent<UICommonItemHeadComponent>();
                    _listRewardHead.Add(head);
                }
                else
                {
                    _listRewardHead[tmp].gameObject.SetActive(true);
                    _listRewardHead[tmp].SetData((GameItemType)node.ItemType.Value, node.ItemID, true, -1, node.ItemCount);
                }

                tmp++;
            }           
        }
    }

    /// <summary>
    /// Destroys the clone by path and drops the references to it and its heads, so CreateReward
    /// makes a new one.
    /// </summary>
    public void ClearReward()
    {
        // If no clone is found at that path, the clone and head references are kept.
        if(transform.Find("Reward/ScrollPanel"))
        {
            Destroy(transform.Find("Reward/ScrollPanel").gameObject);
            _scrollPanel = null;
            _listRewardHead.Clear();
        }
    }
	#endregion
}
