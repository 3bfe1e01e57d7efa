/*
 * Shows a row of prebuilt stars named Star0 upward, switching on the first N of them. For centered
 * rows it shifts the grid right so fewer stars stay centered. InitSize must be called before
 * AddReference, because the star list is filled there using _maxSize.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIEnitityStarsComponent : BaseSubPanelComp {
    private UIGrid _gridRoot;

    private List<GameObject> _starList = new List<GameObject>();

    /// <summary>
    /// Read by _InitStarList and by the centering offset. Changing it after AddReference affects
    /// only the offset.
    /// </summary>
    private int _maxSize = 5;
    /// <summary>
    /// The per-star offset used when centering.
    /// </summary>
    private int height = 35;

    public UIAnchor.Side Direction = UIAnchor.Side.Center;
    
    public override void AddEventListener() {
        base.AddEventListener();
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public override void AddReference() {
        base.AddReference();

        _gridRoot = transform.Find("Grid").GetComponent<UIGrid>();
        _InitStarList();
    }

    private void _InitStarList() {
        _starList.Clear();

        for (int i = 0; i < _maxSize; ++i) {
            // Each child from Star0 to Star{max-1} must exist, or this lookup throws.
            GameObject go = transform.Find("Grid/Star" + i).gameObject;
            _starList.Add(go);
        }
    }

    public void InitSize(int size) {
        _maxSize = size;
    }

    public void SetData(int data) {
        for (int i = 0; i < _starList.Count; ++i) {
            // A count of 0 or less hides every star, and a count above the list size shows them
            // all.
            bool isShow = i < data;
            _starList[i].gameObject.SetActive(isShow);
            if (isShow) {
                _starList[i].SetActive(true);
            } else {
                _starList[i].SetActive(false);
            }
        }

        _gridRoot.repositionNow = true;
        _gridRoot.Reposition();

        // With 5 slots and 3 stars shown, show is 2 and the centered x is 35 * 2 / 2 = 35. Integer
        // division makes 2 stars give 52.
        int show = _maxSize - data;
        switch (Direction) {
            case UIAnchor.Side.Center:
                _gridRoot.transform.localPosition = new Vector3(height * show / 2, _gridRoot.transform.localPosition.y, 0);
                break;
            case UIAnchor.Side.Left:
                // Left alignment pins the grid at x 0. Any other Side leaves x unchanged.
                _gridRoot.transform.localPosition = new Vector3(0, _gridRoot.transform.localPosition.y, 0);
                break;
        }
    }
}
