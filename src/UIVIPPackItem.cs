/*
 * Base view for one VIP pack in a scrolling list. Assigning data redraws the view, and each redraw
 * rebuilds the reward icons under the grid from the pack's reward nodes. Subclasses add their own
 * widgets by overriding updateView, and they hook up buttons in addEventListener and
 * removeEventListener, which Start and OnDestroy call.
 */
using UnityEngine;
using System;

public class UIVIPPackItem : MonoBehaviour
{
	private const int INVALID_REWARD_ID = 0;

	public UILabel labelPackLabel;
	public UIGrid gridItems;
	public UISprite spriteReceived;
	public UIDragPanelOptimise dragPanel;

	protected UIVIPPackData _data;

    void Start()
    {
        addEventListener();
    }

    void OnDestroy()
    {
        removeEventListener();
    }

	public UIVIPPackData data
	{
		get
		{
			return _data;
		}
		set
		{
			_data = value;
			// A null assignment is stored but nothing is drawn.
			if (_data != null)
				updateView();
		}
	}

	protected virtual void updateView()
	{
		updateRewardView();
	}

	protected virtual void addEventListener()
    {
    }

    protected virtual void removeEventListener()
    {
    }

	private void updateRewardView()
	{
		UICommonItemHeadComponent[] items = gridItems.transform.GetComponentsInChildren<UICommonItemHeadComponent>(true);
		int itemCount = items.Length;
		if (itemCount > 0)
		{
			for (int i = 0; i < itemCount; i++)
			{ 
				// DestroyImmediate removes the old icons now, so the Reposition below lays out
				// only the new ones.
				UnityEngine.Object.DestroyImmediate(items[i].gameObject);
			}
			itemCount = 0;
		}

		if (data.reward == null || data.reward.ID == INVALID_REWARD_ID)
		{
            for (int i = 0; i < itemCount; i++)
            {
                items[i].gameObject.SetActive(false);
            }
			return;
		}
        RewardStruct.RewardNode[] nodes = data.reward.RewardNodeList;
		int len = nodes.Length;
		for (int i = 0; i < len; i++)
		{
			RewardStruct.RewardNode node = nodes[i];
			// Skips empty slots whose item id or count is not positive.
			if (node.ItemID <= 0 || node.ItemCount <= 0)
				continue;

            GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(gridItems.transform, (GameItemType)node.ItemType.Value, node.ItemID, node.ItemCount,true,true);
            obj.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            obj.transform.localPosition = Vector3.zero;
			obj.SetActive(true);
			// Links each icon to the list's drag panel, so that dragging on an icon scrolls the
			// list.
			if (!obj.GetComponent<UIDragPanelOptimiseContent>())
			{
				UIDragPanelOptimiseContent content = obj.AddComponent<UIDragPanelOptimiseContent>();
				content.uiDragPanelOptimise = dragPanel;
			}
		}
		gridItems.Reposition();
	}

	protected void showReceiveReward()
	{
		// Closes that child window before showing the reward popup for this pack.
		AllWndInstance.Instance.ActivityWelfareInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
		AllWndInstance.Instance.RewardShowViewWndInstance.SetData(_data.reward, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
	}
}
