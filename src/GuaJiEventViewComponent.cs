/*
 * Shows one random hang event: the name, the description and the reward icons from the
 * HangEventStruct referenced by the first entry of the player's HangRandomEventList. _SetData
 * rebuilds the icon list each time. The button requests the event reward from the server and hides
 * this view.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuaJiEventViewComponent : MonoBehaviour
{
	private UILabel _nameLabel;
	private UILabel _descLabel;
	private GameObject _getBtn;
	private GameObject _item;
	private RewardStruct _rewardStruct;

	private UIGrid _root;

	/// <summary>
	/// Icons created by the last _SetData, destroyed before the next batch is built.
	/// </summary>
	private List<GameObject> _items = new List<GameObject>();

	private void _Init()
	{
		_getBtn = transform.Find("RewardBtn").gameObject;
		_nameLabel = transform.Find("Name").GetComponent<UILabel>();
		_descLabel = transform.Find("Desc").GetComponent<UILabel>();
		_root = transform.Find("Grid").GetComponent<UIGrid>();
		UIEventListener.Get(_getBtn).onClick = _GetBtnOnClick;
	}
	/// <summary>
	/// Expects HangRandomEventList to be non-empty, since it reads index 0. The caller only
	/// activates this view when Count &gt; 0.
	/// </summary>
	public void _SetData()
    {
		// Child lookups and the click binding run on every call, not once.
		_Init();
		int id = (int)Player.LocalPlayer.Property.HangRandomEventList[0].Property.Value;
		HangEventStruct eventStruct = ViSealedDB<HangEventStruct>.Data(id);
		_rewardStruct = (RewardStruct)eventStruct.RewardStruct;
		_nameLabel.text = eventStruct.EventName;
		_descLabel.text = eventStruct.EventDescribe;
		_ClearItems();
		// The new icons are parented to the grid, then reset to unit scale at the origin before
		// the grid lays them out.
		List<GameObject> items = UICommonItemHeadComponent.createItemList(_root.gameObject.transform, _rewardStruct,false,false);
		for (int i = 0; i < items.Count; i++)
		{
			GameObject item = items[i];
			item.SetActive(true);
			item.transform.localScale = new Vector3(1, 1, 1);
			item.transform.localPosition = new Vector3(0, 0, 0);
			_items.Add(item);
		}
		// Forces the UIGrid to lay out the new children immediately instead of on its next update.
		_root.repositionNow = true;
		_root.Reposition();
	}

	void _ClearItems()
    {
		if (_items.Count > 0)
        {
            foreach (GameObject item in _items)
            {
				NGUITools.Destroy(item);
            }
			_items.Clear();
		}
	}

	private void _GetBtnOnClick(GameObject go)
    {
		PlayerCellInvoker.PlayerRequestHangEventReward(Player.LocalPlayer);
		// Hides the view right after sending the request, without waiting for a reply.
		this.gameObject.SetActive(false);
	}
}
