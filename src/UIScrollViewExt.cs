/*
 * Lays out pooled prefab items as a grid inside an NGUI scroll view. CreateScrollView must run
 * first: it stores the cell size, column count and item resource name and makes sure the node has
 * a UIScrollView. It also replaces any "DragView" child with a new one that has a panel-sized drag
 * collider. AddItem then reuses or creates pooled items and parents the requested number under
 * DragView, placing them row by row from the top-left. ResetPosition and GetScrollView give access
 * to the underlying scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

class UIScrollViewExt
{
    GameObject NodeObj;
    public GameObject DragView;
    string Item;
    /// <summary>
    /// Items handed out by the last AddItem call. The same list instance is cleared and refilled on
    /// each call, so a list a caller keeps changes with later calls.
    /// </summary>
    List<Transform> _Uselist = new List<Transform>();
    /// <summary>
    /// Pool of every instantiated item; it only grows, and items beyond the requested count stay
    /// inactive.
    /// </summary>
    List<GameObject> _objList = new List<GameObject>();
    UIScrollView.Movement movement = UIScrollView.Movement.Vertical;
    Vector2 delea = Vector2.zero;
    Vector2 ViewSize = Vector2.zero;
    int width = 1;
    /// <summary>
    /// cout is the number of columns and dela is the cell size. Setup stops early when the
    /// node lacks a UIPanel, which is read later; a Rigidbody is used only when present.
    /// </summary>
    public void CreateScrollView(GameObject TopNode, Vector2 dela, string ItemName, UIScrollView.Movement movement, int cout = 1)
    {
        NodeObj = TopNode;
        delea = dela;
        Item = ItemName;
        this.movement = movement;
        width = cout;
        if (TopNode.GetComponent<UIPanel>() == null)
        {
            return;
        }
        if (TopNode.GetComponent<UIScrollView>() == null)
        {
            TopNode.AddComponent<UIScrollView>();
        }
        if (TopNode.GetComponent<Rigidbody>() != null)
        {
            TopNode.GetComponent<Rigidbody>().useGravity = false;
        }
        TopNode.GetComponent<UIScrollView>().movement = movement;

        // On a repeat call the old DragView and every pooled item are destroyed, and the pool is
        // emptied so AddItem builds new items instead of reusing destroyed ones.
        if (TopNode.transform.Find("DragView") != null)
        {
            Object.Destroy(TopNode.transform.Find("DragView").gameObject);
            for (int i = 0; i < _objList.Count; i++)
            {
                if (_objList[i] != null)
                {
                    Object.Destroy(_objList[i]);
                }
            }
            _objList.Clear();
        }
        DragView = new GameObject();
        DragView.transform.parent = TopNode.transform;
        DragView.transform.localPosition = Vector3.zero;
        DragView.transform.localScale = Vector3.one;
        DragView.name = "DragView";

        UIDragScrollView UISc = DragView.AddComponent<UIDragScrollView>();
        UISc.scrollView = TopNode.GetComponent<UIScrollView>();


        BoxCollider ColliderComp = DragView.AddComponent<BoxCollider>();
        // The collider covers the panel's full width and height, and that size is kept as
        // ViewSize, the reference for item layout.
        ColliderComp.size = new Vector3(TopNode.GetComponent<UIPanel>().width, TopNode.GetComponent<UIPanel>().height, 0);
        ColliderComp.center = Vector3.zero;
        ViewSize = ColliderComp.size;

    }

    public List<Transform> AddItem(int size)
    {
        // When shrinking, every pooled item is deactivated and the loop below reactivates only the
        // first size of them. For example, with a pool of 5 and size 3, items 0 to 2 show and
        // items 3 and 4 stay hidden.
        if (_objList.Count > size)
        {
            for (int i = 0; i < _objList.Count; i++)
            {
                _objList[i].SetActive(false);
            }
        }
        else if (_objList.Count < size)
        {
            int cout = size - _objList.Count;
            for (int i = 0; i < cout; i++)
            {
                // New items are loaded from Resources by the stored item name and start inactive
                // until the layout loop turns them on.
                GameObject obj = Object.Instantiate(Resources.Load(Item)) as GameObject;
                obj.SetActive(false);
                _objList.Add(obj);
            }
        }
        _Uselist.Clear();
        for (int i = 0; i < size; i++)
        {
            GameObject obj = _objList[i];
            obj.SetActive(true);
            obj.transform.transform.parent = DragView.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            // Position is set after reparenting, so it is relative to DragView.
            obj.transform.localPosition = new Vector3(GetWidth(i), GetHight(i), 0f);
            if (obj.GetComponent<UIDragScrollView>() == null)
            {
                UIDragScrollView DragScript = obj.AddComponent<UIDragScrollView>();
                DragScript.scrollView = NodeObj.GetComponent<UIScrollView>();
            }
            // Only items that already have a BoxCollider get it resized to one cell; no collider
            // is added.
            if (obj.transform.GetComponent<BoxCollider>() != null)
            {
                obj.transform.GetComponent<BoxCollider>().size = new Vector3(delea.x, delea.y, 0);
            }
            _Uselist.Add(obj.transform);
        }

        return _Uselist;
    }

    public UIScrollView GetScrollView()
    {
        return NodeObj.GetComponent<UIScrollView>();
    }


    /// <summary>
    /// Column x: the left edge of the view plus half a cell plus the column times the cell width.
    /// Example: view 400 wide, cell 100, 3 columns, index 4: column 1, so x = -200 + 50 + 100 =
    /// -50.
    /// </summary>
    float GetWidth(int index)
    {
        return -ViewSize.x / 2 + delea.x / 2 + index % width * delea.x;
    }

    public void ResetPosition()
    {
        // Does nothing until CreateScrollView has built DragView, including when that setup
        // returned early because there was no UIPanel.
        if (DragView == null)
        {
            return;
        }
        if (DragView.GetComponent<UIDragScrollView>() != null)
        {
            DragView.GetComponent<UIDragScrollView>().scrollView.ResetPosition();
        }
    }
    /// <summary>
    /// Row y: the top edge minus half a cell minus the row (index / width, integer division) times
    /// the cell height. Example: view 300 high, cell 100, 3 columns, index 4: row 1, so y = 150 -
    /// 50 - 100 = 0.
    /// </summary>
    float GetHight(int index)
    {
        if (index % width == 0)
        {
            return ViewSize.y / 2 - delea.y / 2 - (index / width) * delea.y;
        }
        return ViewSize.y / 2 - delea.y / 2 - (index / width) * delea.y;
    }
}
