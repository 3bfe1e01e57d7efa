/*
 * An abstract base for activity pages that plugs into ActivityManager through IActivity. Init(d)
 * asks the server for the activity's config, stores the tab data and UI config, and loads the
 * banner. Show activates the page and calls Init(), which adds references, registers this page for
 * data updates under the tab type, and starts the remaining-time countdown. Release unregisters
 * and frees marked atlases. Init(d) must come before Show, since Show, AddEventListener and the
 * countdown all read _tabData.
 */
using System.Collections;
using UnityEngine;

public abstract class ActivityScriptManager : MonoBehaviour, IActivity
{
    public UIModuleAtlasCollectComp AtlasCollectComp;
    public UILabel LblRemainTime;
    public UITexture textureBannerBG;
    public UITexture textureBannerAvatar;

    [HideInInspector]
    public int mType;
    [HideInInspector]
    public int mSubType;
    [HideInInspector]
    public string mPrefabName;

    /// <summary>
    /// Set by Init(d); the type, timeType and endTime on it drive registration and the countdown.
    /// </summary>
    protected ActivityTabData _tabData;
    protected ActivityUIConfigStruct _uiConfig;

    public virtual void onDataUpdate()
    {
    }

    public virtual void Show()
    {
        // The page is activated before the coroutines start, because Unity cannot start a
        // coroutine on an inactive object.
        NGUITools.SetActive(gameObject, true);
        Init();

        if (_tabData.timeType == (int)EActivityTimeType.ActivityTimeType_SpecificDays)
        {
            // The string overloads only affect coroutines started by name, so stopping first keeps
            // at most one name-started countdown across repeated Show calls.
            StopCoroutine("RefreshTimeEnumerator");
            StartCoroutine("RefreshTimeEnumerator");
        }
    }

    public virtual void Init(ActivityTabData d)
    {
        // A timestamp is sent only once the tab's data has been initialised; otherwise 0 is sent.
        if (d.isDataInited)
        {
            // 拉取一次数据(时间)
            PlayerCellInvoker.PlayerRequestActionConfig(Player.LocalPlayer, (uint)d.type, d.timeStamp);
        }
        else
        {
            // 拉取一次数据(时间)
            PlayerCellInvoker.PlayerRequestActionConfig(Player.LocalPlayer, (uint)d.type, 0);
        }

        _tabData = d;
        // GetUIConfig may return null, and then the banner is left unchanged.
        _uiConfig = ActivityManager.Instance.GetUIConfig(_tabData.type);

        if (_uiConfig != null && textureBannerBG != null)
        {
            textureBannerBG.mainTexture = getTexture(_uiConfig.BannerBG);
        }
    }

    Texture2D getTexture(string textureName)
    {
        // The name is turned into a PNG path and loaded as a dynamic UI texture.
        string path = SysInfosVars.GetPNGFileName(textureName);
        Texture2D tex = ResourceModule.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);
        return tex;
    }

    public virtual void AddReference()
    {
    }

    public virtual void AddEventListener()    
    {
        // Registration is keyed by tab type, and DeleteEventListener removes by the same key.
        ActivityManager.Instance.AddDataUpdateCallback(_tabData.type, this);
    }

    public virtual void DeleteEventListener()
    {
        ActivityManager.Instance.RemoveDataUpdateCallback(_tabData.type);
    }

    public virtual void Hide()
    {
        if (gameObject != null)
        {
            NGUITools.SetActive(gameObject, false);
        }
    }

    public virtual void Init()
    {
        AddReference();
        AddEventListener();
        if (LblRemainTime != null)
        {
            StopCoroutine(RefreshTimeEnumerator());
            StartCoroutine(RefreshTimeEnumerator());
        }
    }

    public virtual void Release()
    {
        DeleteEventListener();

        // 释放资源
        if (AtlasCollectComp != null)
        {
            AtlasCollectComp.ReleaseMarkedAtlas();
        }
    }

    /// <summary>
    /// Refreshes the remaining-time label once per second and loops until the coroutine is stopped
    /// or the object is deactivated.
    /// </summary>
    protected IEnumerator RefreshTimeEnumerator()
    {
        if (LblRemainTime == null)
            yield return null;

        if (_tabData == null)
            yield return null;

        int timeType = _tabData.timeType;
        // SpecificTime activities use the SpecificDays conversion to work out their end time.
        if (timeType == (int)EActivityTimeType.ActivityTimeType_SpecificTime)
            timeType = (int)(EActivityTimeType.ActivityTimeType_SpecificDays);

        long end_time = ActivityHelper.GetDateTimeTotalSeconds(_tabData.endTime, (EActivityTimeType)timeType);
        
        while (true)
        {
            // Dividing ServerTime by 100 gives it the same seconds unit that end_time and the
            // later comparisons use.
            long curr_time = (long)(ViTimerInstance.ServerTime / 100);
            long remain_time = end_time - curr_time;
            // Clamping at 0 makes a past end time show the finished text instead of a negative
            // countdown.
            remain_time = System.Math.Max(remain_time, 0);

            string str_content = string.Empty;
            string str_color = "[00ff00]";
            if (remain_time == 0)
            {
                // At zero the label is blank when timeType matches ETIME_RECORD_DESPERPETUITY, and
                // shows text 429 otherwise.
                str_content = (_tabData.timeType == (int)ETimeRecordType.ETIME_RECORD_DESPERPETUITY) ? string.Empty : ActivityHelper.GetStrFromUITextStruct(429);
            }
            else if (remain_time < 60)
            {
                // Under a minute, the label is text 430 followed by text 427 formatted with the
                // seconds, e.g. 45.
                str_content = ActivityHelper.GetStrFromUITextStruct(430) + string.Format(ActivityHelper.GetStrFromUITextStruct(427), remain_time);
            }
            else
            {
                // For example, 90061 seconds gives 1 day, 1 hour and 1 minute, and the leftover
                // second is dropped. Days and hours are left out when they are zero, but minutes
                // are always added, so 3600 seconds shows 1 hour and 0 minutes.
                System.TimeSpan time_span = new System.TimeSpan(0, 0, (int)remain_time);
                str_content = ActivityHelper.GetStrFromUITextStruct(430) + str_color;
                uint temp_value = (uint)time_span.Days;
                if (temp_value != 0)
                {
                    str_content += string.Format(ActivityHelper.GetStrFromUITextStruct(428), temp_value);
                }

                temp_value = (uint)time_span.Hours;
                if (temp_value != 0)
                {
                    str_content += string.Format(ActivityHelper.GetStrFromUITextStruct(425), temp_value);
                }

                temp_value = (uint)time_span.Minutes;
                str_content += string.Format(ActivityHelper.GetStrFromUITextStruct(426), temp_value);
            }

            if (LblRemainTime != null)
            {
                LblRemainTime.text = str_content;
            }

            // A finished countdown waits one extra frame here, then goes on to the one-second
            // wait.
            if (end_time <= curr_time)
                yield return null;

            yield return new WaitForSeconds(1.0f);
        }
    }
}
