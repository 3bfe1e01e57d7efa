/*
 * Lists level rewards in a drag panel. Refresh loads every LevelRewardStruct row except the first,
 * hands the list to the panel with OnRefreshCallBack, then scrolls to a row picked from the
 * player's receive states. The callback fills each LevelRewardItem, which reads its entry back
 * through GetLevelReward, so the list must be loaded before the panel starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelRewardComponent : ActivityScriptManager
{
    public GameObject gc;
    protected UIDragPanelOptimise _dragPanel = null;
    int gcRepeatRefresh = 0;

    protected int mMaxTabNum = 2;
    public List<LevelRewardStruct> levelRewardList = new List<LevelRewardStruct>();

    #region public function
    public override void Show()
    {
        base.Show();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The panel comes from the child named Panel and must be set before Refresh uses it.
        _dragPanel = this.transform.Find("Panel").GetComponent<UIDragPanelOptimise>();
        Refresh();
    }

	public override void Hide ()
	{
		base.Hide ();
	}

	public override void Release ()
	{
        base.Release();

        // Ends the receive-state callbacks of the active rows under gc.
        LevelRewardItem[] itemArray = gc.transform.GetComponentsInChildren<LevelRewardItem>();
        foreach (LevelRewardItem item in itemArray)
        {
            item.RemoveEventListener();
        }
	}

    public void Refresh()
    {
        LoadData(ref levelRewardList);
        _dragPanel.Begin(levelRewardList, OnRefreshCallBack, mMaxTabNum, 0);

        SetScrollValue();
    }

    protected void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        LevelRewardStruct rewardData = (LevelRewardStruct)dataElement;
        LevelRewardItem rewardItem = go.GetComponent<LevelRewardItem>();
        // The ID followed by UITextStruct 1504; then the reward list, the state and the click
        // handler.
        rewardItem.mLevelText.text = rewardData.ID.ToString() + ViSealedDB<UITextStruct>.Data(1504).Name;
        rewardItem.CreateReward((RewardStruct)rewardData.RewardItem);

        // SetData goes through GetLevelReward(index), so index must match levelRewardList.
        rewardItem.SetData(index);
        rewardItem.Init();
    }

    void SetScrollValue()
    {
        // 99 marks "not found". The first row with state 1 wins; otherwise the first row with
        // state 0. E.g. states 2,0,1 scroll to index 2, and states 2,0,0 scroll to index 1.
        int ableScrollTemp = 99;
        int wellScrollTemp = 99;
        for (int i = 0; i < levelRewardList.Count; i++)
        {
            ViStreamUInt32 key = new ViStreamUInt32((uint)levelRewardList[i].ID);
            ReceiveDataLevelRewardProperty tempProperty;
            Player.LocalPlayer.Property.LevelRewardPropertyList.TryGetValue(key, out tempProperty);
            if (tempProperty == null)
            {
                // A row with no player record ends the search with no scroll at all.
                return;
            }
            int tempState = tempProperty.ReceiveState.Value;
            if (tempState == 1 && ableScrollTemp == 99)
            {
                ableScrollTemp = i;
                break;
            }
            if (tempState == 0 && wellScrollTemp == 99)
            {
                wellScrollTemp = i;
            }
        }
        if (ableScrollTemp != 99)
        {
            _dragPanel.ForceScroll(ableScrollTemp);
        }
        else if (wellScrollTemp != 99)
        {
            _dragPanel.ForceScroll(wellScrollTemp);
        }

    }

    public void LoadData(ref List<LevelRewardStruct> list)
    {
        list.Clear();

        // Starts at 1, so the table's entry at index 0 is never listed.
        for(int i = 1; i < ViSealedDB<LevelRewardStruct>.Datas.Count; ++i)
        {
            list.Add(ViSealedDB<LevelRewardStruct>.Datas[i]);
        }
    }

    public LevelRewardStruct GetLevelReward(int index)
    {
        return levelRewardList[index];
    }

	#endregion


	#region private function
	public void GoLevelUpWnd()
	{
        AllWndInstance.Instance.ActivityWelfareInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelChapter);
	}
	#endregion
}
