/*
 * Shows one activity entry: its name, an icon chosen by activity type, the weekdays it runs and a
 * hint. SetData must run after init, because init binds the child widgets and the click handler
 * that SetData and initView write to. SetData groups the entry's spaces by weekday into
 * openDayDic. The view and the click handler then look up today's spaces through
 * CurrentDayOpenSpaceList. A click either shows a notice or opens an activity child window with
 * the first space of today.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIActivityComponent : MonoBehaviour
{
    private UIActivityWndComponent _wndComponent;
    private List<ActivitySpace> data;
    private int activityType;
    private string activityName;

    private UISprite Icon;
    private UILabel NameLabel;
    private UILabel TimeLabel;
    private UILabel TipLabel;
    /// <summary>
    /// Weekday number (Monday 1 to Sunday 7) to the spaces open on that day, in the order they
    /// appear in the data list.
    /// </summary>
    private Dictionary<int, List<ActivitySpace>> openDayDic = new Dictionary<int, List<ActivitySpace>>();

    public virtual void init()
    {
        Icon = this.transform.Find("Icon").GetComponent<UISprite>();
        NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        TimeLabel = this.transform.Find("TimeLabel").GetComponent<UILabel>();
        TipLabel = this.transform.Find("TipLabel").GetComponent<UILabel>();
        UIEventListener.Get(this.gameObject).onClick = _OnClick;
    }

    /// <summary>
    /// The first element supplies the shared type and name, so value must hold at least one space.
    /// A space whose OpenDayList contains "2" and "5" is added to the lists under keys 2 and 5.
    /// </summary>
    public virtual void SetData(List<ActivitySpace> value, UIActivityWndComponent cmp)
    {
        _wndComponent = cmp;
        this.data = value;
        activityType = data[0].ActivityType.Value;
        activityName = data[0].Name;

        foreach (ActivitySpace item in data)
        {
            for (int i = 1; i <= 7; i++)
            {
                string day = i.ToString();
                if (item.OpenDayList.Contains(day))
                {
                    
                    if (!openDayDic.ContainsKey(i))
                    {
                        openDayDic[i] = new List<ActivitySpace>();
                    }
                    openDayDic[i].Add(item);
                }
            }

        }
        initView();
    }

    private void _OnClick(GameObject go)
    {
        // A null list means the activity does not run today, which triggers the notice from text
        // entry 532. Otherwise only the first space of today is checked against the player's
        // level.
        List<ActivitySpace> list = CurrentDayOpenSpaceList();
        if (list == null)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(532).Name);
        
            return;
        }
        ActivitySpace space = list[0];
        if (space.NeedLevel > Player.LocalPlayer.Property.Level.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(533).Name, space.NeedLevel));
            return;
        }
        // Types 1 and 2 open the single-activity child for that one space. Types 3 and 4 hand
        // today's whole list to the difficulty child. Any other type does nothing.
        if (space.ActivityType.Value == 1 || space.ActivityType.Value == 2)
        {
            AllWndInstance.Instance.ActivityWndWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ACTIVITY_ONE);
            AllWndInstance.Instance.ActivityOneWndWndInstance.SetData(space);
        }
        else if (space.ActivityType.Value == 3 || space.ActivityType.Value == 4)
        {
            AllWndInstance.Instance.ActivityDifficultyWndWndInstance.SetData(list);
            AllWndInstance.Instance.ActivityWndWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ACTIVITY_DIFFICULTY);
        }
    }

    private List<ActivitySpace> CurrentDayOpenSpaceList()
    {
        // The subtraction and the division by 100 read Time1970 as hundredths of a second. The
        // result is seconds with the configured time-zone offset in hours taken off. TimeSpan
        // counts 10,000,000 ticks per second, hence the multiplier.
        long serverTime = (ViTimerInstance.Time1970 - (int)ConstValue.VALUE_TimeZone * 3600 * 100) / 100;
        DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
        TimeSpan toNow = new TimeSpan(serverTime * 10000000);
        DateTime target = start.Add(toNow);


        // DayOfWeek numbers Sunday as 0, so Sunday is moved to 7 to match the 1 to 7 keys of
        // openDayDic.
        int day = Convert.ToInt32(target.DayOfWeek);
        if (day == 0)
        {
            day = 7;
        }

        if (openDayDic.ContainsKey(day))
        {
            return openDayDic[day];
        }
        return null;
    }

    /// <summary>
    /// The icon is switched to the gray atlas in two cases: the activity does not run today, or
    /// today's first space needs a higher level than the player has.
    /// </summary>
    private void initView()
    {
        NameLabel.text = activityName;
        Icon.spriteName = "type_icon_" + activityType;
        TimeLabel.text = OpenDayStr();
        TipLabel.text = string.Empty;
        List<ActivitySpace> list = CurrentDayOpenSpaceList();
        if (list != null)
        {
            ActivitySpace space = list[0];
            if (space.NeedLevel > Player.LocalPlayer.Property.Level.Value)
            {
                TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(531).Name, space.NeedLevel);
                Icon.atlas = AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.UIActivityAtlas);
            }
        }
        else
        {
            Icon.atlas = AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.UIActivityAtlas);
            TipLabel.text = ViSealedDB<UITextStruct>.Data(534).Name;
        }
    }

    /// <summary>
    /// Day texts are joined in Monday-to-Sunday order with no separator, then formatted into text
    /// entry 530. Example: open on days 1 and 3 gives text 524 followed by text 526. With no open
    /// days the time label stays empty.
    /// </summary>
    private string OpenDayStr()
    {
        string day = string.Empty;
        for (int i = 1; i <= 7; i++)
        {
            if (openDayDic.ContainsKey(i))
            {
                day +=GetDayText(i);
            }
        }
        if (day != string.Empty)
        {
            return string.Format(ViSealedDB<UITextStruct>.Data(530).Name, day);
        }
        return string.Empty;
    }

    private string GetDayText(int idx)
    {
        string day = string.Empty;
        switch (idx)
        {
            case 1:
                day = ViSealedDB<UITextStruct>.Data(524).Name;
                break;
            case 2:
                day = ViSealedDB<UITextStruct>.Data(525).Name;
                break;
            case 3:
                day = ViSealedDB<UITextStruct>.Data(526).Name;
                break;
            case 4:
                day = ViSealedDB<UITextStruct>.Data(527).Name;
                break;
            case 5:
                day = ViSealedDB<UITextStruct>.Data(528).Name;
                break;
            case 6:
                day = ViSealedDB<UITextStruct>.Data(529).Name;
                break;
            case 7:
                // Day 7 reads text entry 523, while days 1 to 6 read entries 524 to 529 in order.
                day = ViSealedDB<UITextStruct>.Data(523).Name;
                break;

        }
        return day;
    }
}
