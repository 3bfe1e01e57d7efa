/*
 * Static helpers for activity scheduling and activity UI. Time-table strings and epoch seconds are
 * turned into DateTime values or second counts, and these feed the open-state checks for
 * activities. An OperatorActionStruct is open in one of three ways, chosen by its time type:
 * always open, open when the server lists its ID in OpenOperationList, or open while server time
 * falls inside its start/end window. GetActualOperatorActionStruct scans the sealed table for the
 * first open entry of a given action type, and both the type-based open check and
 * GetActualItemTotalSeconds build on it. The remaining helpers bind user data to GameObjects,
 * destroy children, swap button sprites and scan tables by ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityHelper
{
    public static DateTime DateTime1970 = new DateTime(1970, 1, 1);

    // 通过传入from1970年1月1日开始的秒数，得到一个日期对象。
    public static DateTime GetDateTimeBySeconds(uint seconds)
    {
        // uint plus int is computed as long, so a negative zone value subtracts without wrapping;
        // with a zone value of 8, 0 seconds gives 1970-01-01 08:00:00.
        return DateTime1970.AddSeconds(seconds + ((int)ConstValue.VALUE_TimeZone * 3600));
    }
    // 通过传入from1970年1月1日开始的秒数，得到一个日期对象，这个时间是不会加时区偏差的 - 为了客户端统一 和 服务器一致
    public static DateTime GetDateTimeBySecondsII(uint seconds)
    {
        return DateTime1970.AddSeconds(seconds);
    }

    public static string GetStrFromUITextStruct(int id)
    {
        UITextStruct uit = ViSealedDB<UITextStruct>.GetData(id);
        // Returns the literal "none" when the text ID has no table row.
        return uit != null ? uit.Name : "none";
    }

    /// <summary>
    /// 返回时间表的时间从1970-01-01 00:00:00 开始过了多少秒。
    /// </summary>
    public static long GetDateTimeTotalSeconds(string time_str, EActivityTimeType time_type = EActivityTimeType.EATT_DATE)
    {
        if (time_type == EActivityTimeType.EATT_NONE)
        {
            return 0;
        }
        else if ((time_type == EActivityTimeType.EATT_DATE) || (time_type == EActivityTimeType.EATT_DATE_TIME))
        {
            // Empty input or fewer than four dash-separated parts yields 0, which any window check
            // then treats as the epoch.
            if (string.IsNullOrEmpty(time_str))  return 0;
            
            string[] s = time_str.Split('-');
            if (s.Length < 4)  return 0;

            // 2012-07-01-19:00:00
            string[] timeParts = s[3].Split(':');

            DateTime dt = new DateTime(
            Convert.ToInt32(s[0]),  //年
            Convert.ToInt32(s[1]),  //月
            Convert.ToInt32(s[2]),  //日
            Convert.ToInt32(timeParts[0]),  //时
            Convert.ToInt32(timeParts[1]),  //分
            Convert.ToInt32(timeParts[2]) //秒
            );
            // No time zone adjustment is made, so "1970-01-02-00:00:00" gives exactly 86400.
            TimeSpan tspan = dt - DateTime1970;

            return (long)tspan.TotalSeconds;
        }
        else if (time_type == EActivityTimeType.EATT_ROLE_CREAT_TIME)
        {
            int add_time;
            if (!string.IsNullOrEmpty(time_str))
            {
                // For this type time_str is an offset in minutes from the player's first login.
                add_time = Convert.ToInt32(time_str);
            }
            else
            {
                add_time = 0;
            }
            // FirstLoginTime is divided by 100 to reach seconds; e.g. 150000000000 / 100 =
            // 1500000000, plus "30" minutes × 60 gives 1500001800.
            long temp = Player.LocalPlayer.Property.FirstLoginTime.Value / 100 + add_time * 60;
            return temp;
        }
        return 0;
    }

    public static bool IsOpenStateByType(OperatorActionStruct item)
    {
        if ((item != null) && (item.ActionType.Value > 0))
        {
            // The table's raw TimeType picks the rule; null items and items with an ActionType of
            // 0 or less are never open.
            EActivityTimeType et = (EActivityTimeType)item.TimeType;
            if (et == EActivityTimeType.EATT_NONE)
            {
                return true;
            }
            else if (et == EActivityTimeType.EATT_DATE)
            {
                // EATT_DATE items ignore their own start/end strings and are open only while the
                // server's open-operation list holds their ID.
                foreach (var pair in Player.LocalPlayer.Property.OpenOperationList.Array)
                {
                    if (pair.Value.Property.Value.Value == item.ID) //看看开启的活动id值是不是与策划活动ID值一直，如果一致的话，该活动可操作
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                // Server time is divided by 100, the same scale as FirstLoginTime, so it can be
                // compared with the parsed seconds.
                long TotalSeconds = (long)(ViTimerInstance.ServerTime / 100);
                long start_time = GetDateTimeTotalSeconds(item.StartTime, et);
                long end_time = GetDateTimeTotalSeconds(item.EndTime, et);
                // The window is half-open: with start 1000 and end 2000, time 1000 is open and
                // 2000 is closed. Time types not handled by GetDateTimeTotalSeconds give 0 and 0,
                // so they are never open.
                return (start_time <= TotalSeconds) && (TotalSeconds < end_time);
            }
        }
        return false;
    }

    public static bool IsOpenStateByType(DayChargeRewardDataProperty dcrdp)
    {
        // dcrdp is dereferenced without a null check. Its strings are always parsed as dates,
        // unlike the OperatorActionStruct overload, where EATT_DATE means the server list.
        if (dcrdp.ID > 0)
        {
            long TotalSeconds = (long)(ViTimerInstance.ServerTime / 100);
            long start_time = GetDateTimeTotalSeconds(dcrdp.StartTime, EActivityTimeType.EATT_DATE);
            long end_time = GetDateTimeTotalSeconds(dcrdp.EndTime, EActivityTimeType.EATT_DATE);
            return (start_time <= TotalSeconds) && (TotalSeconds < end_time);
        }
        return false;
    }

    public static bool IsOpenStateByType(OperatorActionType type)
    {
        // Only a currently open entry of this type is considered, so false also covers "no such
        // entry in the table".
        var item = GetActualOperatorActionStruct(type);
        return item != null ? IsOpenStateByType(item) : false;
    }

    //通过actiontype 类型，得到当前的开始时间或结束时间。
    public static long GetActualItemTotalSeconds(OperatorActionType type, bool is_start_time = false, EActivityTimeType time_type = EActivityTimeType.EATT_DATE)
    {
        OperatorActionStruct item = GetActualOperatorActionStruct(type);
        // time_type is taken from the argument, not from item.TimeType, and 0 is returned when no
        // entry of the type is open.
        return item != null ? GetDateTimeTotalSeconds(is_start_time ? item.StartTime : item.EndTime, time_type) : 0;
    }

    //获取现在实际有效的 OperatorActionStruct (当前时间，当前活动)
    public static OperatorActionStruct GetActualOperatorActionStruct(OperatorActionType type)
    {
        // Table order decides which entry wins when several of the same type are open at once.
        int item_len = ViSealedDB<OperatorActionStruct>.Datas.Count;
        int at = (int)type;
        for (int i = 0; i < item_len; i++)
        {
            OperatorActionStruct item = ViSealedDB<OperatorActionStruct>.Datas[i];
            if ((item != null) && (item.ActionType.Value == at) && ActivityHelper.IsOpenStateByType(item))
            {
                return item;
            }
        }
        return null;
    }

    //获取第一个匹配类型的 OperatorActionStruct ,不一定有效。

    public static OperatorActionStruct GetOperatorActionStruct(OperatorActionType type)
    {
        // Returns the first row of the type in table order, whether or not it is open.
        int item_len = ViSealedDB<OperatorActionStruct>.Datas.Count;
        int at = (int)type;
        for (int i = 0; i < item_len; i++)
        {
            OperatorActionStruct item = ViSealedDB<OperatorActionStruct>.Datas[i];
            if ((item != null) && (item.ActionType.Value == at))
            {
                return item;
            }
        }
        return null;
    }

    public static void SetBindData(GameObject target, object value)
    {
        // The component is added once and reused, so later calls overwrite the earlier value.
        UIBindData data = target.GetComponent<UIBindData>();
        if (data == null)
        {
            data = target.AddComponent<UIBindData>();
        }
        data.UserData = value;
    }

    public static object GetBindData(GameObject target)
    {
        // Returns null for objects that were never bound.
        UIBindData data = target.GetComponent<UIBindData>();
        if (data == null)
        {
            return null;
        }
        return data.UserData;
    }

    public static void PlayUIClickSound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[27], 150, 1f);
    }

    public static SevenTargetStruct GetSevenTargetStructByID(int id)
    {
        int MaxNameID = ActivityManager.Instance.mAchievementMax;
        List<SevenTargetStruct> temp = ViSealedDB<SevenTargetStruct>.Datas;
        int length = temp.Count;
        SevenTargetStruct targetObj = null;
        // Linear scan that returns the first row with the ID, or null; rows themselves are not
        // null-checked.
        for (int i = 0; i < length; ++i)
        {
            SevenTargetStruct item = temp[i];
            if (item.ID == id)
            {
                targetObj = item;
                break;
            }
        }
        return targetObj;
    }

    public static void RemoveChildrenImmediate(GameObject target)
    {
        int length = target.transform.childCount;
        List<GameObject> removeArr = new List<GameObject>();
        // Children are collected before any destroy, because DestroyImmediate detaches them at
        // once and would shift the GetChild indices during a single pass.
        for (int i = 0; i < length; ++i)
        {
            removeArr.Add(target.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < length; ++i)
        {
            GameObject.DestroyImmediate(removeArr[i]);
        }
        removeArr.Clear();
    }

    public static void SetUIButtonStateFor146(UIButton button, bool value = true)
    {
        // true selects the yellow sprite and false the grey one; the next method swaps grey for
        // blue.
        button.normalSprite = value ? "HuangSeAnNiu146" : "HuiSeAnNiu146";
    }

    public static void SetUIButtonStateFor146HuangOrLan(UIButton button, bool value = true)
    {
        button.normalSprite = value ? "HuangSeAnNiu146" : "LanSeAnNiu146";
    }

    public static void ClearAllData()
    {
        ActivityManager.Instance.Clear();
    }

    public static int GetApplanetMaxID()
    {
        // Null rows are skipped, and an empty table returns 0.
        int result = 0;
        List<GodLargessGlod> data = ViSealedDB<GodLargessGlod>.Datas;
        int len = data.Count;
        for (int i = 0; i < len; i++)
        {
            GodLargessGlod bag = data[i];
            if (bag != null)
            {
                if (bag.ID > result)
                {
                    result = bag.ID;
                }
            }
        }
        return result;
    }
}
