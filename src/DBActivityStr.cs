/*
 * Data types for activities. DBActivityItem is filled by DBActivity's XML parser; it resolves its
 * effective open and hold times by time type and decides whether the activity is open now. The
 * seven-days classes nest elements, tabs and rows.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DBActivityItem
{
    //------------------------------------------------------------------------------
    //Tab名称
    public string mName;
    //活动类型
    public uint mType;
    //活动子类型
    public uint mSubType;
    //活动开启时间类型
    public EActivityTimeType mTimeType;
    //活动排序值
    public int mOrder;
    //开启的时间
    public long mOpenTime;
    //持续的时间
    public long mHoldTime;
    //所属功能(Wnd,PKCenter)
    public EActivityOwnerType mOwnerType;
    //背景图标
    public string mBgIcon;
    //选中背景图标
    public string mSelectedBgIcon;
    //名字图标
    public string mNameIcon;

    //------------------------------------------------------------------------------
    public long OpenTime
    {
        get
        {
            // Run-time and role-creation types go through the helper methods below; every other
            // type returns the parsed field unchanged.
            if (mTimeType == EActivityTimeType.EATT_RUN_TIME)
                return GetOpenTimeWithServiceTime();
            else if (mTimeType == EActivityTimeType.EATT_ROLE_CREAT_TIME)
                return GetOpenTimeWithCreateTime();
            else
                return mOpenTime;
        }
    }

    public long HoldTime
    {
        get
        {
            if (mTimeType == EActivityTimeType.EATT_RUN_TIME)
                return GetHoldTimeWithServiceTime();
            else if (mTimeType == EActivityTimeType.EATT_ROLE_CREAT_TIME)
                return GetHoldTimeWithCreateTime();
            else
                return mHoldTime;
        }
    }

    public long GetOpenTimeWithServiceTime()
    {
        return 0;
    }

    public long GetHoldTimeWithServiceTime()
    {
        return 0;
    }

    public long GetOpenTimeWithCreateTime()
    {
        return 0;
    }

    public long GetHoldTimeWithCreateTime()
    {
        return 0;
    }

    public bool IsOpenState(bool check_order = true)
    {
        if (check_order)
        {
            // With check_order set, an order of 0 keeps the activity closed whatever the time.
            if (mOrder == 0)
                return false;
        }

        // The cast to uint is applied to ServerTime before the division by 100.
        uint current_time = (uint)ViTimerInstance.ServerTime/ 100;
        long open_time = -1;

        if (mTimeType == EActivityTimeType.EATT_DATE || mTimeType == EActivityTimeType.EATT_0_CLICK)
        {
            open_time = mOpenTime;
        }
        else if (mTimeType == EActivityTimeType.EATT_RUN_TIME)
        {
            open_time = GetOpenTimeWithServiceTime();
        }
        else
        {
            // Every other type, including role-creation time, starts the window at 0.
            open_time = 0;
        }

        // Open within the half-open window [open_time, open_time + HoldTime). With open_time 1000
        // and HoldTime 500, times 1000 to 1499 are open and 1500 is not.
        return current_time >= open_time && current_time < open_time + HoldTime;
    }
}

[Serializable]
public class DBSevenDaysActivityElementItem
{
    public uint mID;
    public string mName;
    public List<DBSevenDaysActivityTabItem> mList;
}

[Serializable]
public class DBSevenDaysActivityTabItem
{
    public uint mID;
    public string mName;
    public List<DBSevenDaysActivityRowItem> mList = new List<DBSevenDaysActivityRowItem>();
}

[Serializable]
public class DBSevenDaysActivityRowItem
{
    public uint mID;
    public string mProgressStr;
    public WndModuleDefine.WNDMODULE mGoToWnd;
    public string mBtnName;
    public string mParam = string.Empty;
}
