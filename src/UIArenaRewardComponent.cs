/*
 * Shows the arena points reward panel: a points label, an info text, and one reward row per entry
 * in ConstValue.ArenaPointRewardItemList. AddReference hides the row template and builds
 * everything once. AddEventListener then subscribes to the local player's ArenaPoint and
 * ArenaPointRewardMask, and RemoveEventListener ends both subscriptions. A points change refreshes
 * only the label, while a mask change rebuilds every row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIArenaRewardComponent : BaseWinPanel
{
	private UILabel _arenaRrfeshInfoLabel;

	private UIGrid _root;

	private GameObject _item;

	private GameObject _backBtn;

	private UILabel _arenaPoint;

	/// <summary>
	/// Handles attached in AddEventListener and ended in RemoveEventListener; keep both sides
	/// paired so updates stop reaching a closed panel.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _ArenaPointRewardMaskCallback = new ViAsynCallback<ViReceiveDataNode, object>();

	private ViAsynCallback<ViReceiveDataNode, object> _ArenaPointCallback = new ViAsynCallback<ViReceiveDataNode, object>();

	private List<GameObject> _rewardItems = new List<GameObject>();

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void AddReference()
	{
		base.AddReference();
		this._backBtn = base.transform.Find("Board/Close").gameObject;
		this._root = base.transform.Find("Board/Rewards/Panel/Grid").GetComponent<UIGrid>();
		this._item = base.transform.Find("Board/Rewards/Panel/Item").gameObject;
		this._arenaPoint = base.transform.Find("Board/Rewards/ArenaPoint").GetComponent<UILabel>();
		this._arenaRrfeshInfoLabel = base.transform.Find("Board/Rewards/ArenaRewardInfo").GetComponent<UILabel>();
		this._item.SetActive(false);
		this._Bind();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this._backBtn).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
		Player.LocalPlayer.Property.ArenaPointRewardMask.CallbackList.Attach(this._ArenaPointRewardMaskCallback, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._ArenaPointRewardMaskUpdated));
		Player.LocalPlayer.Property.ArenaPoint.CallbackList.Attach(this._ArenaPointCallback, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._ArenaPointUpdated));
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		this._ArenaPointCallback.End();
		this._ArenaPointRewardMaskCallback.End();
	}

	private void _Bind()
	{
		this._SetArenaRewardInfo();
		this._SetArenaPointLabel();
		this._AddItem();
	}

	private void _SetArenaRewardInfo()
	{
		// Each "???" in the text is turned into a line break.
		this._arenaRrfeshInfoLabel.text = ViSealedDB<UITextStruct>.Data(339u).Name.Replace("???", "\n");
	}

	private void _ClearItem()
	{
		if (this._rewardItems.Count > 0)
		{
			foreach (GameObject rewardItem in this._rewardItems)
			{
				UnityEngine.Object.Destroy(rewardItem);
			}
			this._rewardItems.Clear();
		}
	}

	private void _SetArenaPointLabel()
	{
		this._arenaPoint.text = Player.LocalPlayer.Property.ArenaPoint.Value.ToString();
	}

	private void _AddItem()
	{
		this._ClearItem();
		// One row per configured reward; each row receives its index and sets its own contents
		// from it.
		for (int i = 0; i < ConstValue.ArenaPointRewardItemList.Value.Count; i++)
		{
			ArenaRewardItem rewardItem = NGUITools.AddChild(this._root.gameObject, this._item).GetComponent<ArenaRewardItem>();
			rewardItem.gameObject.SetActive(true);
			rewardItem.SetData(i);
			this._rewardItems.Add(rewardItem.gameObject);
		}
		this._root.repositionNow = true;
		this._root.Reposition();
	}

	private void _BackBtnOnClick(GameObject go)
	{
		base._GetController().GetParent().Back();
	}

	private void _ArenaPointRewardMaskUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		// Any change to the reward mask rebuilds all rows, since _AddItem clears the old ones
		// first.
		this._AddItem();
	}

	private void _ArenaPointUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		this._SetArenaPointLabel();
	}
}
