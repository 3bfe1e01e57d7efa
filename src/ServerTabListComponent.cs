using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tabs of the server list (one per server group), in SortIndex order. Each tab is a copy of
/// the first child (its label shows TabName); clicking one, or the default tab when the data is
/// set, hands that tab to the select callback.
/// </summary>
public class ServerTabListComponent : MonoBehaviour
{
	GameObject _template;
	List<GameObject> _tabObjects = new List<GameObject>();
	List<UITabContainerComponent.TabDataStruct> _tabs = new List<UITabContainerComponent.TabDataStruct>();
	Action<UITabContainerComponent.TabDataStruct> _onSelect;

	public void init()
	{
		if (transform.childCount > 0)
		{
			_template = transform.GetChild(0).gameObject;
			_template.SetActive(false);
		}
	}

	public void SetData(List<UITabContainerComponent.TabDataStruct> tabs, Action<UITabContainerComponent.TabDataStruct> onSelect, int defaultTabIndex)
	{
		_onSelect = onSelect;
		_tabs = new List<UITabContainerComponent.TabDataStruct>(tabs);
		_tabs.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
		for (int i = 0; i < _tabObjects.Count; i++)
		{
			Destroy(_tabObjects[i]);
		}
		_tabObjects.Clear();
		int selected = 0;
		for (int i = 0; i < _tabs.Count; i++)
		{
			if (_tabs[i].TabIndex == defaultTabIndex)
			{
				selected = i;
			}
			if (_template == null)
			{
				continue;
			}
			GameObject tab = NGUITools.AddChild(gameObject, _template);
			tab.SetActive(true);
			UILabel label = tab.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = _tabs[i].TabName;
			}
			int index = i;
			UIEventListener.Get(tab).onClick = (go) => _Select(index);
			_tabObjects.Add(tab);
		}
		UIGrid grid = GetComponent<UIGrid>();
		if (grid != null)
		{
			grid.Reposition();
		}
		if (_tabs.Count > 0)
		{
			_Select(selected);
		}
	}

	void _Select(int index)
	{
		if (_onSelect != null && index < _tabs.Count)
		{
			_onSelect(_tabs[index]);
		}
	}
}
