using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the guide groups built from the GuidePageStruct rows: a row with a GroupID starts a group
/// (see UIGuideGroupData). recordList holds the ids of the guide pages the player has already
/// seen; it is kept per account in PlayerPrefs. A page is shown when the window named in its
/// WaitingEvent opens (HandleUIEvent) or when the level logic triggers it (handleGuide).
/// </summary>
public class UIGuideDataManager
{
    private const string RECORD_KEY = "GuideRecord";

    static UIGuideDataManager _mInstance = null;
    public static UIGuideDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIGuideDataManager();
            }
            return _mInstance;
        }
    }

    public List<int> recordList = new List<int>();

    private Dictionary<int, UIGuideGroupData> _groupDict = new Dictionary<int, UIGuideGroupData>();
    private string _recordKey = string.Empty;

    /// <summary>
    /// Loads the seen pages of the signed-in account.
    /// </summary>
    public void InitRecordList()
    {
        recordList.Clear();
        _recordKey = RECORD_KEY + Player.LocalPlayer.Property.AccountName.Value;
        string saved = PlayerPrefs.GetString(_recordKey, string.Empty);
        foreach (string part in saved.Split(','))
        {
            int id;
            if (int.TryParse(part, out id) && !recordList.Contains(id))
            {
                recordList.Add(id);
            }
        }
    }

    /// <summary>
    /// Builds one group for every page row that carries a GroupID.
    /// </summary>
    public void InitGuide()
    {
        _groupDict.Clear();
        List<GuidePageStruct> pages = ViSealedDB<GuidePageStruct>.Datas;
        for (int i = 0; i < pages.Count; i++)
        {
            GuidePageStruct page = pages[i];
            if (page == null || page.GroupID <= 0 || _groupDict.ContainsKey(page.GroupID))
            {
                continue;
            }
            UIGuideGroupData group = new UIGuideGroupData();
            group.Init(page);
            _groupDict.Add(page.GroupID, group);
        }
    }

    /// <summary>
    /// The group with that id when it exists and may run now, otherwise null.
    /// </summary>
    public UIGuideGroupData GetActiveGuideByGroupId(int groupId)
    {
        UIGuideGroupData group;
        if (_groupDict.TryGetValue(groupId, out group) && group.IsActive())
        {
            return group;
        }
        return null;
    }

    /// <summary>
    /// Called when a window opens or shows again: a talk page whose window has closed goes (the page
    /// lives as long as the window it waited for), then the current page of the first group that may
    /// run and waits for this window shows.
    /// </summary>
    public void HandleUIEvent(string prefabName)
    {
        GuidePageStruct talk = AllWndInstance.Instance.CommonTalkWndInstance.Page;
        ViewController waited = talk != null ? cWndManager.GetWndModuleByPrefab(talk.WaitingEvent) as ViewController : null;
        if (talk != null && (waited == null || !waited.IsOpen()))
        {
            AllWndInstance.Instance.CommonTalkWndInstance.hidePage();
        }
        foreach (UIGuideGroupData group in _groupDict.Values)
        {
            if (!group.IsActive())
            {
                continue;
            }
            GuidePageStruct page = group.ActiveGuidePage();
            if (page != null && page.WaitingEvent == prefabName)
            {
                handleGuide(page);
                return;
            }
        }
    }

    /// <summary>
    /// Shows the page (talk, button-hook and swipe pages have windows), records it as seen and
    /// moves its group on. A page already seen is not shown again.
    /// </summary>
    public void handleGuide(GuidePageStruct page)
    {
        if (page == null || recordList.Contains(page.ID))
        {
            return;
        }
        _HideAllPages();
        _Record(page.ID);

        // The group moves on before the page shows: reaching its last step completes it, which hides
        // the pages shown so far, not this one.
        UIGuideGroupData group = _FindGroup(page);
        if (group != null)
        {
            group.SetCurrentStepId(page);
        }
        _ShowPage(page);
    }

    /// <summary>
    /// Called by a group when its last step was reached.
    /// </summary>
    public void CmpGuideGroup(UIGuideGroupData group)
    {
        _HideAllPages();
    }

    public void HandleSignOut()
    {
        _HideAllPages();
        _groupDict.Clear();
        recordList.Clear();
        _recordKey = string.Empty;
    }

    private UIGuideGroupData _FindGroup(GuidePageStruct page)
    {
        foreach (UIGuideGroupData group in _groupDict.Values)
        {
            for (int i = 0; i < group.stepList.Count; i++)
            {
                if (group.stepList[i].ID == page.ID)
                {
                    return group;
                }
            }
        }
        return null;
    }

    private void _ShowPage(GuidePageStruct page)
    {
        switch ((GuideTemplateType)page.PageType.Value)
        {
            case GuideTemplateType.CommonTalk:
                AllWndInstance.Instance.CommonTalkWndInstance.SetData(page);
                break;
            case GuideTemplateType.HookButton:
                AllWndInstance.Instance.HookButtonWndInstance.SetData(page);
                break;
            case GuideTemplateType.Swipe:
                AllWndInstance.Instance.SwipeWndInstance.SetData(page);
                break;
        }
    }

    private void _HideAllPages()
    {
        UIGuidePageTemplateInterface[] pages = { AllWndInstance.Instance.CommonTalkWndInstance,
            AllWndInstance.Instance.HookButtonWndInstance, AllWndInstance.Instance.SwipeWndInstance };
        foreach (UIGuidePageTemplateInterface page in pages)
        {
            page.hidePage();
        }
    }

    private void _Record(int pageID)
    {
        if (recordList.Contains(pageID))
        {
            return;
        }
        recordList.Add(pageID);
        if (string.IsNullOrEmpty(_recordKey))
        {
            return;
        }
        PlayerPrefs.SetString(_recordKey, string.Join(",", recordList.ConvertAll(id => id.ToString()).ToArray()));
        PlayerPrefs.Save();
    }
}
