/*
 * Holds one activity tab: header fields are read from oas when isLocal is set and from ahp
 * otherwise, along with the tab's item list and tip state. CheckTip works out whether any item
 * needs a tip and reports a change through OnTip or, when no OnTip is set, through the manager's
 * OnTipStateChanged. UpdateDataList stores a new list, marks the data inited, rechecks the tip and
 * tells the attached comp to refresh; ClearData undoes this.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ActivityTabData
{
	public delegate void OnSelectDelegate(ActivityTabData d);
	public delegate void OnTipStateChange(bool showTip);

	public OnSelectDelegate OnSelect;
	public OnTipStateChange OnTip;

	private bool _selected = false;
	private bool _bShowTip = false;
	private List<ActivityItemDataBase> _listData = new List<ActivityItemDataBase>();
	#region Public
	public bool isLocal // 特殊的活动涉及到前后端都显示（如，签到）
	{
		get;
		set;
	}

	public bool tipOnce
	{
		get;
		set;
	}

	public bool tipped
	{
		get;
		private set;
	}

	public OperatorActionType type
	{
		get
		{
			if (isLocal)
			{
				return (OperatorActionType)oas.ActionType.Value;
			}
			return (OperatorActionType)ahp.ActionType;
		}
	}

	public int id
	{
		get
		{
			if (isLocal)
			{
				return oas.ID;
			}
			return (int)ahp.ID;
		}
	}

	public string key
	{
		// The enum's name followed by the id, so two tabs of one type differ only by their id
		// digits.
		get { return string.Format("{0}{1}", type, id); }

	}

	public UInt64 timeStamp
	{
		get;
		set;
	}

	public UInt32 showIndex
	{
		get;
		set;
	}

	public ActionHeaderProperty ahp
	{
		get;
		set;
	}

	public OperatorActionStruct oas
	{
		get;
		set;
	}

	public string name
	{
		get { return isLocal ? oas.Name : ahp.Name; }
	}

	public string note
	{
		get { return isLocal ? oas.Note : ahp.Note; }
	}

	public string iconName
	{
		get;
		set;
	}

	public bool isSelect
	{
		get
		{
			return _selected;
		}
		set
		{
			_selected = value;
			// Setting false only stores the value. Setting true with OnSelect set fires OnSelect,
			// marks the tab tipped and, for tipOnce tabs, rechecks so the marker clears.
			if (isSelect && OnSelect != null)
			{
				OnSelect(this);
				tipped = true;
				if (tipOnce)
				{
					CheckTip();
				}
			}
		}
	}

	public string startTime
	{
		get
		{
			if (isLocal)
			{
				return oas.StartTime;
			}
			return ahp.StartTime;
		}
	}

	public string endTime
	{
		get
		{
			if (isLocal)
			{
				return oas.EndTime;
			}
			return ahp.EndTime;
		}
	}

    public int timeType
    {
        get
        {
            if (isLocal)
            {
                return oas.TimeType;
            }
            return ahp.TimeType;
        }
    }

    /// <summary>
    /// 是否每日重置
    /// </summary>
    public bool isDailyReset
    {
        get
        {
            if (isLocal)
            {
                return false;
            }
            // Server activities reset daily when CalcType is 1; local ones never do.
            return ahp.CalcType == 1;
        }
    }

	public bool CheckTip()
	{
		bool hasTip = false;

        // A tipOnce tab stops showing its tip once it has been selected.
        if ((tipped && tipOnce) || _listData == null)
        {
            hasTip = false;
        }
        else
        {
			foreach(ActivityItemDataBase i in _listData)
			{
                if (i.needTip())
                {
                    hasTip = true;
                    break;
                }
			}
        }

        // Listeners hear only changes, so repeated checks with the same result send nothing.
        if (hasTip != _bShowTip)
        {
			if (null != OnTip)
			{
				OnTip(hasTip);
			}
			else if (null != ActivityManager.Instance.OnTipStateChanged)
			{
				ActivityManager.Instance.OnTipStateChanged(hasTip);
			}
        }

        _bShowTip = hasTip;
		return _bShowTip;
	}
	#endregion


	public void UpdateDataList(List<ActivityItemDataBase> list)
	{
		// A null list is ignored, leaving the current data and the inited flag unchanged.
		if (null == list)
		{
			return;
		}

        // Stored by reference, not copied, so later changes to the caller's list show up here.
        _listData = list;
        isDataInited = true;
        CheckTip();
        if (comp != null)
        {
            comp.onDataUpdate();
        }
	}

    public bool isDataInited
    {
        get;
        private set;
    }

    public List<ActivityItemDataBase> listData
    {
        get { return _listData; }

    }

    public void ClearData()
    {
        _listData.Clear();
        // This clears the static callback shared by every ActivityItemDataBase, not just this
        // tab's items.
        ActivityItemDataBase.OnTipStateChange = null;
        isDataInited = false;
    }

	public ActivityScriptManager comp
	{
		set;
		get;
	}
}
