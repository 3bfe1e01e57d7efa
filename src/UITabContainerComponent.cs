using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row of tabs built from data: one copy of the "TabTemplate" child per TabDataStruct under
/// "TabGrid", ordered by SortIndex, named by TabName. A click on a tab is reported to the owner
/// (init), which switches its view and then calls UpdateTabSelectView, moving "TabSelectView" onto
/// the chosen tab.
/// </summary>
public class UITabContainerComponent : MonoBehaviour
{
    public class TabDataStruct
    {
        public int TabIndex;
        public int SortIndex;
        public string TabName = string.Empty;
        public string SpriteName = string.Empty;    // tab background sprite; empty keeps the prefab's
        public int offSetY = 0;                     // moves the tab's label up by this much
    }

    public UIGrid TabGrid;
    public GameObject TabSelectView;
    public List<UITabItemComponent> TabItems = new List<UITabItemComponent>();
    public int CurrentSelectedTabIndex = -1;

    private GameObject _tabTemplate;
    private UIDelegate.Dele<UITabContainerComponent, TabDataStruct> _onTabClick;
    private List<TabDataStruct> _dataList = new List<TabDataStruct>();

    public void init(UIDelegate.Dele<UITabContainerComponent, TabDataStruct> onTabClick)
    {
        _onTabClick = onTabClick;
        if (TabGrid == null)
        {
            Transform grid = transform.Find("TabGrid");
            TabGrid = grid != null ? grid.GetComponent<UIGrid>() : null;
        }
        if (TabSelectView == null)
        {
            Transform select = transform.Find("TabSelectView");
            TabSelectView = select != null ? select.gameObject : null;
        }
        Transform template = transform.Find("TabTemplate");
        if (template != null)
        {
            _tabTemplate = template.gameObject;
            _tabTemplate.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the tabs and selects the one whose TabIndex is enforceTabIndex (the first when none
    /// is); with isClick the owner is told of it as if it were clicked, otherwise only the
    /// selection mark moves.
    /// </summary>
    public void SetData(List<TabDataStruct> dataList, int enforceTabIndex = 0, bool isClick = true)
    {
        _dataList = new List<TabDataStruct>(dataList);
        _dataList.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
        _BuildTabs();
        if (_dataList.Count == 0)
        {
            return;
        }
        TabDataStruct selected = _dataList.Find(d => d.TabIndex == enforceTabIndex) ?? _dataList[0];
        if (isClick && _onTabClick != null)
        {
            _onTabClick(this, selected);
        }
        else
        {
            UpdateTabSelectView(selected);
        }
    }

    /// <summary>
    /// The data of the selected tab, or null when none is selected.
    /// </summary>
    public TabDataStruct GetCurrentData()
    {
        return _dataList.Find(d => d.TabIndex == CurrentSelectedTabIndex);
    }

    public void UpdateTabSelectView(TabDataStruct data)
    {
        CurrentSelectedTabIndex = data.TabIndex;
        UITabItemComponent item = TabItems.Find(t => t.Data != null && t.Data.TabIndex == data.TabIndex);
        if (TabSelectView != null && item != null)
        {
            TabSelectView.SetActive(true);
            TabSelectView.transform.position = item.transform.position;
        }
    }

    private void _BuildTabs()
    {
        foreach (UITabItemComponent old in TabItems)
        {
            if (old != null && old.gameObject != _tabTemplate)
            {
                old.transform.parent = null;
                NGUITools.Destroy(old.gameObject);
            }
        }
        TabItems.Clear();
        if (TabGrid == null || _tabTemplate == null)
        {
            return;
        }
        for (int i = 0; i < _dataList.Count; i++)
        {
            GameObject tab = NGUITools.AddChild(TabGrid.gameObject, _tabTemplate);
            tab.name = "Tab" + i;
            tab.SetActive(true);
            UITabItemComponent item = tab.GetComponent<UITabItemComponent>();
            if (item == null)
            {
                item = tab.AddComponent<UITabItemComponent>();
            }
            item.SetData(_dataList[i]);
            UIEventListener.Get(tab).onClick = _TabOnClick;
            TabItems.Add(item);
        }
        TabGrid.Reposition();
    }

    private void _TabOnClick(GameObject go)
    {
        UITabItemComponent item = go.GetComponent<UITabItemComponent>();
        if (item != null && item.Data != null && _onTabClick != null)
        {
            _onTabClick(this, item.Data);
        }
    }
}
