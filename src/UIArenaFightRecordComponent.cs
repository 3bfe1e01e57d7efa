/*
 * Lists the local player's arena battle records in a grid. Each record clones the
 * "Board/Panel/Item" template through a component that is given the record's property. The list is
 * rebuilt once, when AddReference runs. The close button calls Back on the parent controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIArenaFightRecordComponent : BaseWinPanel
{
	private GameObject _backBtn;

	private UIGrid _root;

	private GameObject _arenaFightRecordItem;

	private List<GameObject> _items = new List<GameObject>();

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
		this._root = base.transform.Find("Board/Panel/Grid").GetComponent<UIGrid>();
		this._arenaFightRecordItem = base.transform.Find("Board/Panel/Item").gameObject;
		this._Bind();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this._backBtn).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	private void _Bind()
	{
		this._AddItem();
	}

	/// <summary>
	/// Destroys earlier clones so a rebuild does not stack duplicates.
	/// </summary>
	private void _ClearItem()
	{
		if (this._items.Count > 0)
		{
			foreach (GameObject item in this._items)
			{
				UnityEngine.Object.Destroy(item);
			}
			this._items.Clear();
		}
	}

	private void _AddItem()
	{
		this._ClearItem();
		// Walks ArenaRecordList from its last entry to its first, so the last entry appears first
		// in the grid. Each entry's Property must be a PlayerArenaBattleProperty, or the cast
		// throws.
		for (int i = Player.LocalPlayer.Property.ArenaRecordList.Count - 1; i >= 0; i--)
		{
			PlayerArenaBattleProperty playerArenaBattleProperty = (PlayerArenaBattleProperty)Player.LocalPlayer.Property.ArenaRecordList[i].Property;
			ArenaFightRecordItem recordItem = NGUITools.AddChild(this._root.gameObject, this._arenaFightRecordItem).GetComponent<ArenaFightRecordItem>();
			recordItem.gameObject.SetActive(true);
			recordItem.SetData(playerArenaBattleProperty);
			this._items.Add(recordItem.gameObject);
		}
		// Repositions the grid right away so the new clones are laid out in this frame.
		this._root.repositionNow = true;
		this._root.Reposition();
	}

	private void _BackBtnOnClick(GameObject go)
	{
		base._GetController().GetParent().Back();
	}
}
