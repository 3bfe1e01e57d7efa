/*
 * Builds a row of selectable servant heads from a list of owned servants and tracks which one is
 * selected. SetData replaces the old items with new ArenaItem entries and wires their clicks to
 * _HeroBtnOnClick. A click finds the item's position among the grid children and tells the servant
 * view window to show the servant at that index. It also moves the selection marker onto the
 * clicked item.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIServantHeadListViewComponent : MonoBehaviour
{
    private UIGrid Grid;
    private GameObject TeamItem;
    private GameObject SelectView;
    

    private List<GameObject> _items = new List<GameObject>();
    //--------数据区
    private int SelectIndex = -1;

    private List<UIServantHeadComponent> HeadComponents = new List<UIServantHeadComponent>();
    private List<ServantInPlayerProperty> servantpropertyList;
    public void init()
    {
        SelectView = transform.Find("SelectView").gameObject;
        Grid = transform.Find("Grid").GetComponent<UIGrid>();
        TeamItem = transform.Find("Item").gameObject;
        
    }

    public void SetData(List<ServantInPlayerProperty> propertyList)
    {
        // An empty list returns at once, so the previous items, data and selection stay as they
        // were.
        if (propertyList.Count == 0)
        {
            return;
        }
        servantpropertyList = propertyList;

        // This local copy of the grid's position is not applied again afterwards.
        var originalPosition = Grid.transform.localPosition;
        // The list stops at the first entry with template 0, so later entries are never shown.
        // Old items are cleared before the new ones are appended.
        _ClearItems();
        SelectIndex = -1;
        for (var i = 0; i < servantpropertyList.Count; i++)
        {
            if (servantpropertyList[i].TemplateID == 0)
            {
                break;
            }
            var arenaItem =
                NGUITools.AddChild(Grid.gameObject, TeamItem).GetComponent<ArenaItem>();
            arenaItem.gameObject.SetActive(true);
            arenaItem.transform.localScale = Vector3.one * 1;
            // The head list reuses the arena defence display, copying only ID, template, level,
            // rank and star into it.
            arenaItem.SetData(new ArenaDefenceProperty
            {
                ID = (uint)propertyList[i].ID,
                TemplateID = propertyList[i].TemplateID,
                Level = propertyList[i].HeroLevel,
                Rank = propertyList[i].HeroRank,
                Star = propertyList[i].HeroStar
            });

            _items.Add(arenaItem.gameObject);

            UIEventListener.Get(arenaItem.gameObject).onClick = _HeroBtnOnClick;
        }
        Grid.Reposition();

    }

    /// <summary>
    /// Destroys only objects this component created and tracked, then empties the tracking list.
    /// </summary>
    void _ClearItems()
    {
        foreach (var item in _items)
        {
            NGUITools.Destroy(item);
        }
        _items.Clear();
    }

    /// <summary>
    /// The index is the clicked object's position among the grid's children, so it matches the data
    /// list only while the grid holds just these items in order.
    /// </summary>
    public void _HeroBtnOnClick(GameObject go)
    {
        var index = -1;
        for (var i = 0; i < Grid.transform.childCount; i++)
        {
            if (Grid.transform.GetChild(i).gameObject == go)
            {
                index = i;
                break;
            }
        }
        // Objects not found in the grid, and clicks on the item already selected, are ignored, so
        // the window is not told again.
        if (index <0 || SelectIndex == index)
        {
            return;
        }
        SelectIndex = index;
        AllWndInstance.Instance.UIServantViewWndInstance.Comp.SetProperty(index);
        SelectView.transform.localPosition = go.transform.localPosition;
    }

    /// <summary>
    /// Clamps the requested index into range before selecting. With 3 children, 5 becomes 2 and -1
    /// becomes 0. Does nothing when the grid is empty.
    /// </summary>
    public void SelectIdx(int idx)
    {
        if (Grid.transform.childCount > 0)
        {
            idx = Mathf.Clamp(idx, 0, Grid.transform.childCount-1);
            _HeroBtnOnClick(Grid.transform.GetChild(idx).gameObject);
        }
    }
}
