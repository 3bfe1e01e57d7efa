using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps MaxCount copies of Template as children (controlList) and lays them out in lines of
/// PerCount: with Dir Horizontal a line runs left to right (HorMargin apart) and lines stack
/// downwards (VerMargin apart); with Dir Vertical a line runs downwards and lines stack to the
/// right. Positive -1 stacks the lines the other way. PosDelta moves the whole layout, which is
/// how UIDragPanelOptimise scrolls its recycled rows.
/// </summary>
public class UIGridContainer : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public GameObject Template;
    public List<GameObject> controlList = new List<GameObject>();
    public int PerCount = 1;
    public int Positive = 1;
    public int RowCount = 0;                // number of data rows the owner shows
    public Vector3 PosDelta = Vector3.zero;
    public int mVerMargin = 0;
    public int mHorMargin = 0;
    public Arrangement mDir = Arrangement.Horizontal;

    private int _maxCount = 0;

    public int VerMargin
    {
        get { return mVerMargin; }
        set { mVerMargin = value; }
    }

    public int HorMargin
    {
        get { return mHorMargin; }
        set { mHorMargin = value; }
    }

    public Arrangement Dir
    {
        get { return mDir; }
        set { mDir = value; }
    }

    /// <summary>
    /// Makes exactly this many copies of Template: copies that are children but no longer in
    /// controlList are taken back first, missing ones are created (active), extra ones destroyed;
    /// then the copies are laid out.
    /// </summary>
    public int MaxCount
    {
        get { return _maxCount; }
        set
        {
            _maxCount = Mathf.Max(0, value);
            _CollectChildren();
            while (controlList.Count > _maxCount)
            {
                GameObject extra = controlList[controlList.Count - 1];
                controlList.RemoveAt(controlList.Count - 1);
                extra.transform.parent = null;
                Destroy(extra);
            }
            while (controlList.Count < _maxCount && Template != null)
            {
                GameObject copy = NGUITools.AddChild(gameObject, Template);
                copy.name = Template.name + "_" + controlList.Count;
                copy.SetActive(true);
                controlList.Add(copy);
            }
            ReBuild(0, true);
        }
    }

    /// <summary>
    /// Places every copy at its slot. force also drops destroyed copies from the list first.
    /// startIndex is the data index of the first copy; the slots depend only on the copy's place
    /// in controlList, PosDelta carries the scroll.
    /// </summary>
    public void ReBuild(int startIndex, bool force)
    {
        if (force)
        {
            controlList.RemoveAll(go => go == null);
        }
        int perCount = Mathf.Max(1, PerCount);
        for (int i = 0; i < controlList.Count; i++)
        {
            int line = i / perCount;
            int slot = i % perCount;
            Vector3 pos;
            if (mDir == Arrangement.Horizontal)
            {
                pos = new Vector3(slot * mHorMargin, -line * mVerMargin * Positive, 0f);
            }
            else
            {
                pos = new Vector3(line * mHorMargin * Positive, -slot * mVerMargin, 0f);
            }
            controlList[i].transform.localPosition = pos + PosDelta;
        }
    }

    /// <summary>
    /// Children that are copies of the template (named after it, not the template itself) but were
    /// dropped from controlList are put back in it, so that a shrinking MaxCount removes them too;
    /// other children (e.g. a selection mark under the grid) are left alone.
    /// </summary>
    private void _CollectChildren()
    {
        controlList.RemoveAll(go => go == null);
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child != Template && Template != null && child.name.StartsWith(Template.name) && !controlList.Contains(child))
            {
                controlList.Add(child);
            }
        }
    }
}
