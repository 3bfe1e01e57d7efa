/*
 * Shows a pick-one-of-three reward window and reports which reward the player chose. The caller
 * sets mRewardStruct and mCallback before the view is bound, because AddReference runs Refresh
 * straight away. Refresh builds the reward icons, fills one name label per usable reward node and
 * wires the select buttons. The select buttons act as a radio group that writes mSelectIndex. The
 * OK button passes that index to mCallback and closes the window; Close then clears both inputs.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
/// <summary>
/// 3选1
/// </summary>
public class SelectionBuyWnd : ViewController
{
    /// <summary>
    /// Read only inside Refresh, so it has to be assigned before AddReference runs; when it is null
    /// the title is set but no icons, labels or select buttons are set up.
    /// </summary>
    public RewardStruct mRewardStruct;
    private SelectionBuyWndView mView;
    /// <summary>
    /// Receives the chosen slot index, which counts only the reward nodes that were shown, not
    /// positions in RewardNodeList.
    /// </summary>
    public UIDelegate.Dele<int> mCallback;
    /// <summary>
    /// -1 means nothing is chosen yet; Refresh resets it to -1 and OnBtnSelectsClick sets it to a
    /// button index.
    /// </summary>
    public int mSelectIndex = -1;//背选中的
    public SelectionBuyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    public override void AddReference()
    {
        base.AddReference();
        mView = WndRootGameobject.GetComponent<SelectionBuyWndView>();
        Refresh();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(mView.BtnClose).onClick = OnBtnCloseClick;
        UIEventListener.Get(mView.BtnOk.gameObject).onClick = OnBtnOkClick;
    }
    #region Event
    private void OnBtnCloseClick(GameObject go)
    {
        GetParent().Back();
    }

    private void OnBtnOkClick(GameObject go)
    {
        // With no choice made, only a notice is shown (text 100400) and the window stays open.
        if (mSelectIndex == -1)
        {
            XLUtils.ShowMessageNotice(ViSealedDB<UITextStruct>.Data(100400).Name, string.Empty);
        }
        else
        {
            // The callback runs before the window closes, so the caller sees the choice while this
            // window is still its child.
            if (mCallback != null)
                mCallback(mSelectIndex);
            OnBtnCloseClick(null);
        }
    }
    #endregion

    public override void Close()
    {
        base.Close();
        // Clearing both inputs stops a later opening from showing old rewards or firing an old
        // handler if the caller does not set them again.
        mRewardStruct = null;
        mCallback = null;
    }

    #region Method

    private void Refresh()
    {
        mView.LblTitle.text = ViSealedDB<UITextStruct>.Data(100410).Name;
        if (mRewardStruct != null)
        {
            mSelectIndex = -1;
            var rewardItems = UICommonItemHeadComponent.createItemList(mView.InstanceContainer.transform, mRewardStruct, true, false);
            int itemMaxCount = rewardItems.Count;
            // Fixed x offsets for the three icon slots: item 0 goes at x=0, item 1 at x=200 and
            // item 2 at x=405.
            float[] itemLocalPositions = new float[] { 0, 200f, 405f };
            for (int i = 0; i < itemMaxCount; i++)
            {
                var rewardItem = rewardItems[i];
                rewardItem.SetActive(true);
                rewardItem.transform.localPosition = new Vector3(itemLocalPositions[i], 0, 0);
                rewardItem.transform.localScale = Vector3.one;
            }
            // The layout assumes exactly three rewards, so a shorter list is only logged and the
            // missing slots stay empty.
            if (itemMaxCount < 3)//策划保证
            {
                HayDebug.LogError("3选1，奖励的数量有误");
            }

            int mRewardCount = mRewardStruct.RewardNodeList.Length;
            int showNodeIndex = 0;
            for (int i = 0; i < mRewardCount; i++)
            {
                RewardStruct.RewardNode mRewardNodeItem = mRewardStruct.RewardNodeList[i];
                // Nodes with a zero count or zero ID are skipped and showNodeIndex does not
                // advance for them. For example, nodes [A, empty, B, C] fill labels 0, 1 and 2
                // with A, B and C.
                if (mRewardNodeItem.ItemCount > 0 && mRewardNodeItem.ItemID != 0)
                {
                    mView.LblItemNames[showNodeIndex].text = XLUtils.GetItemName(mRewardNodeItem.ItemID, (GameItemType)mRewardNodeItem.ItemType.Value);
                    mView.BtnSelectStates[showNodeIndex].SetActive(false);
                    UIEventListener.Get(mView.BtnSelects[showNodeIndex]).onClick = OnBtnSelectsClick;
                    showNodeIndex++;
                }
            }
        }
    }

    private void OnBtnSelectsClick(GameObject go)
    {
        // Turns on the checked state of the clicked button and turns off every other one, and
        // records the clicked button's position as the selection.
        for (int i = 0, max = mView.BtnSelects.Length; i < max; i++)
        {
            if (mView.BtnSelects[i] == go)
            {
                mView.BtnSelectStates[i].SetActive(true);
                mSelectIndex = i;
            }
            else
            {
                mView.BtnSelectStates[i].SetActive(false);
            }
        }
    }
    #endregion
}
