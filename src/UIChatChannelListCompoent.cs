/*
 * Sets up the three child buttons Channel0 to Channel2, each given its index as data, and sends
 * their clicks to SetSelectIndex. The selected button index is turned into a channel ID through a
 * fixed table. The owner must register a change callback through SetChannelDele before a selection
 * change reaches it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 聊天频道列表
/// </summary>
public class UIChatChannelListCompoent : BaseSubPanelComp
{
    private UIDelegate.Dele<int> _OnChannelChanged;

    private int _chanelID;
    private List<ChatChannelItem> _list = new List<ChatChannelItem>();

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
        List<int> list = new List<int>();

        _list.Clear();
        for (int i = 0; i < 3; i++)
        {
            ChatChannelItem component = transform.Find("Channel" + i).GetComponent<ChatChannelItem>();
            component.AddReference();
            component.SetData(i); 
            _list.Add(component);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].AddEventListener();
            _list[i].SetDele(SetSelectIndex);
        }
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].RemoveEventListener();
            _list[i].SetDele(null);
        }
    }

    public void SetSelectIndex(int index)
    {
        // An index outside 0 to 2 is ignored: it changes no highlight and fires no callback.
        if(index < 0)return;
        if(index >= _list.Count)return;

        for (int i = 0; i < _list.Count; i++)
        {
           
			_list[i].SetSelected(i == index);
        }
        // _chanelID starts at 0, so selecting index 0 first only updates highlights. The callback
        // fires only when the index actually changes.
        bool isnotsame = _chanelID != index;
        _chanelID = index;

        if (isnotsame)
        {
            _OnChannelChanged(index);
        }
    }

    public void SetChannelDele(UIDelegate.Dele<int> dele)
    {
        _OnChannelChanged = dele;
    }

    /// <summary>
    /// 获取频道ID
    /// </summary>
    public int GetChannelID()
    {
        // Index 0 gives channel 1, index 1 gives 0, and index 2 gives 2.
        List<int> list = _GetList();
        return list[_chanelID];
    }

    public int GetIndex(ChatChannelEnum channelID)
    {
        // Returns the index that GetChannelID maps to this enum value.
        int index = _GetList().IndexOf((int)channelID);
        return index >= 0 ? index : (int)channelID;
    }
	
    private List<int> _GetList()
    {
        // A new list is built on each call. Positions are button indexes and values are channel
        // IDs.
        return new List<int>() { 1, 0, 2 };
    }
}
