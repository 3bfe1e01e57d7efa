/*
 * Keeps a group of tab buttons in step. Each tab object has an "On" and an "Off" child. Clicking
 * one tab shows its On and hides its Off, while every other tab gets the opposite. init registers
 * the tabs, up to four by parameter or any number from an array, and hooks their clicks, so it
 * must run before ClickButton(int) is used. Calling init again appends more tabs and adds more
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class UITabContainer : UnityEngine.MonoBehaviour
{
    private List<UnityEngine.Transform> _UpList = new List<UnityEngine.Transform>();
    private List<UnityEngine.Transform> _DownList = new List<UnityEngine.Transform>();

    public void init(UnityEngine.Transform p1, UnityEngine.Transform p2 = null, UnityEngine.Transform p3 = null, UnityEngine.Transform p4 = null)
    {
        if (p1 != null)
        {
            // The On and Off lists grow in step, so the same index refers to the same tab in both.
            _DownList.Add(p1.transform.Find("On"));
            _UpList.Add(p1.transform.Find("Off"));
            UIEventListener.Get(p1.gameObject).onClick += ClickButton;
        }
        if (p2 != null)
        {
            _DownList.Add(p2.transform.Find("On"));
            _UpList.Add(p2.transform.Find("Off"));
            UIEventListener.Get(p2.gameObject).onClick += ClickButton;
        }
        if (p3 != null)
        {
            _DownList.Add(p3.transform.Find("On"));
            _UpList.Add(p3.transform.Find("Off"));
            UIEventListener.Get(p3.gameObject).onClick += ClickButton;
        }
        if (p4 != null)
        {
            _DownList.Add(p4.transform.Find("On"));
            _UpList.Add(p4.transform.Find("Off"));
            UIEventListener.Get(p4.gameObject).onClick += ClickButton;
        }
    }

    public void init(UnityEngine.GameObject[] transList)
    {
        for (int i = 0; i < transList.Length; i++)
        {
            if (transList[i] != null)
            {
                _DownList.Add(transList[i].transform.Find("On"));
                _UpList.Add(transList[i].transform.Find("Off"));
                UIEventListener.Get(transList[i]).onClick += ClickButton;
            }
        }
    }
    
    /// <summary>
    /// The index is the order in which non-null tabs were registered. With the array overload, a
    /// null entry shifts later indexes down by one: for [a, null, b], index 1 is b.
    /// </summary>
    public void ClickButton(int index)
    {
        UnityEngine.Transform tran = _DownList[index].parent;
        ClickButton(tran.gameObject);
    }

    // 点击 down
    public void ClickButton(UnityEngine.GameObject tran)
    {
        UnityEngine.Transform temptransform = tran.transform;
        // Clicks on objects whose On child was never registered are ignored.
        if (_DownList.Contains(temptransform.Find("On")))
        {
            for (int i = 0; i < _DownList.Count; i++)
            {
                // Tabs are matched by the name of the On or Off child's parent, compared with the
                // clicked object's name, rather than by object identity.
                if (_DownList[i].parent.name == temptransform.name)
                {
                    _DownList[i].gameObject.SetActive(true);
                }
                else
                {
                    _DownList[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < _UpList.Count; i++)
            {
                if (_UpList[i].parent.name == temptransform.name)
                {
                    _UpList[i].gameObject.SetActive(false);
                }
                else
                {
                    _UpList[i].gameObject.SetActive(true);
                }
            }
        }
    }
}
