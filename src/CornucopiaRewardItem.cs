/*
 * Shows one reward item of a drop pool and animates it shrinking from its frame toward a target
 * position. SetData fills the item icon and remembers the target, DoAnimation detaches the reward
 * node from the frame and plays the scale and move tweens, and PosHoming puts the node back under
 * the frame at its resting position and scale. RefreshDisplayByData only swaps the shown item and
 * needs SetData to have created the icon first.
 */
using UnityEngine;

public class CornucopiaRewardItem : BaseWinCompBehavior
{
    #region Out Sets

    public Vector3 TargetPos;

    public Transform FrameTrans;
    public UIWidget RewardPos;
    public TweenPosition MoveTween;
    public TweenScale ScaleTween;

    public GameObject thePoolRewardObj;

    public bool isYuanBaoPool
    {
        get;
        private set;
    }

    #endregion

    public UICommonItemHeadComponent ItemHead;
    public DropPool theData;

    /// <summary>
    /// Resting local position and scale of the reward node under the frame, restored by PosHoming;
    /// targetScale is where the scale tween ends.
    /// </summary>
    public Vector3 OriginalPos = new Vector3(-1.5f, -1.5f, 0);
    public Vector3 targetScale = new Vector3(0.2f, 0.2f, 0.2f);
    public Vector3 OriginalScale = new Vector3(0.9f, 0.9f, 0.9f);

    public void SetData(DropPool thePoolStruct, Vector3 targetPos , bool IsYuanBaoPool = false)
    {
        theData = thePoolStruct;
        TargetPos = targetPos;
        isYuanBaoPool = IsYuanBaoPool;

        // The item icon is created once under RewardPos and reused on later SetData calls.
        if (ItemHead == null)
        {
            ItemHead = UICommonItemHeadComponent.CreateItemGameObject(RewardPos.transform).GetComponent<UICommonItemHeadComponent>();
        }

        DropPool theStruct = thePoolStruct;
        ItemHead.SetEnableTips(true);
        ItemHead.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, theStruct.ItemID, true, -1, theStruct.ItemCount);
        ItemHead.transform.localPosition = Vector3.one;

        // Parented under RewardPos so the pool marker moves and scales with the reward; it is
        // shown only for the YuanBao pool.
        thePoolRewardObj.transform.parent = RewardPos.transform;
        thePoolRewardObj.SetActive(IsYuanBaoPool);
    }

    public void RefreshDisplayByData(DropPool theStruct)
    {
        theData = theStruct;
        // Before SetData has created the icon, or when given null, only the stored data changes.
        if (ItemHead != null && theData != null)
        {
            ItemHead.SetEnableTips(true);
            ItemHead.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, theData.ItemID, true, -1, theData.ItemCount);
        }
    }

    public void DoAnimation()
    {
        // Without a scale tween the animation does nothing, not even the move.
        if (ScaleTween == null)
        {
            return;
        }
        // Reparenting to this item's own transform lets the reward node move away from the frame;
        // PosHoming reverses this.
        RewardPos.transform.parent = MyTransform;

        if (ScaleTween != null)
        {
            ScaleTween.from = OriginalScale;
            ScaleTween.to = targetScale;

            ScaleTween.ResetToBeginning();
            ScaleTween.PlayForward();
        }

        if (MoveTween != null)
        {
            MoveTween.from = FrameTrans.localPosition;
            MoveTween.to = TargetPos;

            MoveTween.ResetToBeginning();
            MoveTween.PlayForward();
        }
    }

    public void PosHoming()
    {
        RewardPos.transform.parent = FrameTrans;
        RewardPos.transform.localPosition = OriginalPos;
        RewardPos.transform.localScale = OriginalScale;
    }
}
