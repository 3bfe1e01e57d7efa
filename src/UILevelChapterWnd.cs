/*
 * Controls the level-chapter window: it remembers the last played chapter, level and star count,
 * opens and closes the shared bottom bar with itself, and forwards child-window changes to the
 * UILevelChapterWndComponent found or added under "Anchors". Its query methods scan the sealed
 * StorySpaceStruct and SpaceStruct tables to map a level to its chapter, find the furthest
 * unlocked chapter or cleared level, and find the level that follows another. LevelId chooses a
 * node's normal or elite level, defaulting to the component's ShowState. Methods that dereference
 * _comp need AddReference to have run.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelChapterWnd : ViewController
{
    private UILevelChapterWndComponent _comp;
    private int _lastLevelStar;
    private int _lastChapterId;
    private CHAPTER_TYPE _lastChapterType;
    private int _lastLevelId;

    public UILevelChapterWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
	{
	}

    public int LastLevelStar
    {
        set
        {
            _lastLevelStar = value;
        }
        get
        {
            return _lastLevelStar;
        }
    }

    public int LastChapterId
    {
        set
        {
            _lastChapterId = value;
        }
        get
        {
            return _lastChapterId;
        }
    }

    public CHAPTER_TYPE LastChapterType
    {
        set
        {
            _lastChapterType = value;
        }
        get
        {
            return _lastChapterType;
        }
    }

    public int LastLevelId
    {
        set
        {
            _lastLevelId = value;
        }
        get
        {
            return _lastLevelId;
        }
    }

    /// <summary>
    /// 清空当前显示关卡记录
    /// </summary>
    public void ClearChapterRecord()
    {
        // LastLevelId is left as it is here; Open resets it separately.
        LastChapterType = CHAPTER_TYPE.CHAPTER_NONE;
        LastChapterId = 0;
        LastLevelStar = 0;
    }

    public UILevelChapterWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);

        // 检测是否需要显示 
        int maxId = MaxUnLockChapterID();
        if (isNeedShowFirstRecharge(maxId))
            showFirstRechargeWnd();

        LastLevelId = 0;

        // 绑定限时礼包的事件
        TimeLimitRechargeManger.Instance.BindLevelLimitRewardEventListener();
    }

    /// <summary>
    /// True only when the last chapter was not elite, the player has not recharged, and the last
    /// level was the guide first-charge space left with zero stars; returning from it with 2 stars
    /// gives false.
    /// </summary>
    private bool isNeedShowFirstRecharge(int chapID)
    {
        // 这边本关卡未通过的话，还是要显示。
        if (LastChapterType == CHAPTER_TYPE.CHAPTER_ELITE)
            return false;
        if (AllWndInstance.Instance.UIFirstChargeWndInstance.IsPlayerRecharged())
            return false;
        if (LastLevelId == (int)ConstValue.GuideFirstChargeSpaceID)
        {
            if (LastLevelStar > 0)
                return false;
            else
                return true;
        }
        return false;
    }

    private void showFirstRechargeWnd()
    {
        AllWndInstance.Instance.LevelChapterWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_FirstCharge);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1f);
    }

    public override void Show()
    {
        // The bottom bar is reattached on every show, since Close and the bar's own close callback
        // detach it.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);

        base.Show();

        // Comp stays null until AddReference has run.
        if(Comp != null)
        {
            bool needShow = TimeLimitRechargeManger.Instance.IsNeedShowExternalCall();
            Comp.RefreshLvLimitGiftBtnDisplay(needShow);
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        if (IsActive())
        {
            // Calls the reward-update handler directly with a zero id and null data to refresh the
            // reward display after reconnecting.
            _comp._OnRewardUpdate(0, null, null);
        }
    }
    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // These two children hide the star and section effects; CloseChild turns them back on only
        // when the closing child is WND_LEVEL_REWARD.
        if (type == WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD || type == WndModuleDefine.WNDMODULE.WND_MONTHSIGNIN)
        {
            _comp.showStarEffect(false);
            _comp.showSectionEffect(false);
        }
        else if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            // Other children keep the bottom bar one depth above this window's panel, e.g. panel
            // depth 5 puts the bar at 6.
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth+1);
        }
    }

    public override void Back()
    {
        base.Back();
    }

    public override void CloseChild()
    {
        WndModuleDefine.WNDMODULE type = Child;
        if (Child == WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD)
        {
            _comp.showStarEffect(true);
            _comp.showSectionEffect(true);
            _comp.SetServantPoint();
        }

        base.CloseChild();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }

    /// <summary>
    /// Detaches the bottom bar, then runs the component's back-button handler with no sender
    /// object.
    /// </summary>
    public void _OnCloseCallBack()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference()
    {
        base.AddReference();
        // Reuses a component already on "Anchors" or adds one, then registers it as a sub-panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILevelChapterWndComponent>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILevelChapterWndComponent>();
        AddSubPanel(_comp);
    }

    public StorySpaceStruct GetStoryStructBySpaceId(int spaceId, out bool isEliteSpace)
    {
        // Each node's normal level is checked before its elite level, so an id present as both
        // returns with isEliteSpace false; no match returns null and false.
        isEliteSpace = false;
        for (int i = 0; i < ViSealedDB<StorySpaceStruct>.Datas.Count; i++)
        {
            StorySpaceStruct kStorySpace = ViSealedDB<StorySpaceStruct>.Datas[i];
            for (int j = 0; j < kStorySpace.m_SpaceList.Length; j++)
            {
                StorySpaceStruct.SpaceNode kNode = kStorySpace.m_SpaceList[j];
                if (kNode.m_kSpace.Data.ID == spaceId)
                    return kStorySpace;
                kNode = kStorySpace.m_SpaceList[j];
                if (kNode.m_kEliteSpace.Data.ID == spaceId)
                {
                    isEliteSpace = true;
                    return kStorySpace;
                }
            }
        }
        return null;
    }
    
    public void onRewardOK(uint uiTaskID)
    {
        // The task's TaskReward id selects the RewardStruct; the reward popup is opened before its
        // instance receives the data.
        TaskStruct item = ViSealedDB<TaskStruct>.Data(uiTaskID);
        uint? taskReward = item.TaskReward;
        RewardStruct cell = ViSealedDB<RewardStruct>.Data((uint)taskReward);
        
        PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(cell, item.Name, UIRewardShowViewComponent.TipType.QuestComplete, 20);
    }

    public void OpenLetterWindow(uint levelID)
    {
        AllWndInstance.Instance.LevelChapterWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LETTER_WND);
        AllWndInstance.Instance.LetterWndInstance.SetData(levelID);
    }

    /// <summary>
    /// Scans chapters in table order from index 1, skipping index 0, and returns the first chapter
    /// holding an open level with zero stars; otherwise the last chapter with any open level. E.g.
    /// chapter 1 fully starred and chapter 2 with an open unstarred level gives 2. With nothing
    /// open, normal type yields 1 and other types 0.
    /// </summary>
    public int MaxUnLockChapterID(CHAPTER_TYPE chapterType = CHAPTER_TYPE.CHAPTER_NONE)
    {
        int chapterId = 0;
        List<StorySpaceStruct> chapters = ViSealedDB<StorySpaceStruct>.ToArray();
        for (int i = 1; i < chapters.Count; i++)
        {
            StorySpaceStruct chapter = chapters[i];
            for (int j = 0; j < chapter.m_SpaceList.Length; j++)
            {
                uint levelId = (uint)LevelId(chapter.m_SpaceList[j], chapterType);
                if (levelId > 0)
                {
                    bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(levelId);
                    int starNum = LocalPlayerControler.Instance.GetStars(levelId);
                    if (isOpen)
                    {
                        chapterId = chapter.ID;
                        // 第一个为开放的关卡的时候直接返回
                        if (starNum == 0)
                            return chapterId;
                    }
                }
            }
        }
        if (chapterType == CHAPTER_TYPE.CHAPTER_NORMAL && chapterId == 0)
        {
            chapterId = 1;
        }
        return chapterId;
    }

    /// <summary>
    /// 已开启的关卡编号
    /// </summary>
    /// <returns></returns>
    public uint MaxUnLockSpaceID(CHAPTER_TYPE chapterType = CHAPTER_TYPE.CHAPTER_NONE)
    {
        // Scans backward from the last chapter and node, so the first level that is open and has
        // at least one star is the furthest cleared one; open but unstarred levels are passed
        // over, and 0 means none.
        List<StorySpaceStruct> chapters = ViSealedDB<StorySpaceStruct>.ToArray();
        for (int i = chapters.Count - 1; i >= 0; i--)
        {
            StorySpaceStruct chapter = chapters[i];
            for (int j = chapter.m_SpaceList.Length - 1; j >= 0; j--)
            {
                uint csvId = (uint)LevelId(chapter.m_SpaceList[j], chapterType);
                if (csvId > 0)
                {
                    bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(csvId);
                    int starNum = LocalPlayerControler.Instance.GetStars(csvId);
                    if (isOpen && starNum > 0)
                        return csvId;
                }
            }
        }
        return 0;
    }

    public int LevelId(StorySpaceStruct.SpaceNode spaceNode, CHAPTER_TYPE chapterType = CHAPTER_TYPE.CHAPTER_NONE)
    {
        // CHAPTER_NONE resolves to the component's ShowState, or to normal before the component
        // exists; any type other than elite returns the normal level id.
        if (chapterType == CHAPTER_TYPE.CHAPTER_NONE)
            chapterType = _comp == null ? CHAPTER_TYPE.CHAPTER_NORMAL : _comp.ShowState;
        if (chapterType == CHAPTER_TYPE.CHAPTER_ELITE)
            return spaceNode.m_kEliteSpace.Data.ID;
        return spaceNode.m_kSpace.Data.ID;
    }


    public void ExtermalCallRefreshTaskRedPoint()
    {
        if (Comp != null)
        {
            Comp.SetTaskPoint();
        }
    }

    /// <summary>
    /// 根据战斗关卡编号查询下一阶段的编号
    /// </summary>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public int GetNextBattleLevelId(int levelId)
    {
        // Returns the first level whose NormalPrevSpace equals levelId, or 0 if none; e.g. if
        // level 1002 names 1001 as its previous space, passing 1001 returns 1002.
        int nextLevelId = 0;
        for (int i = 0; i < ViSealedDB<SpaceStruct>.Datas.Count; i++)
        {
            if (ViSealedDB<SpaceStruct>.Datas[i].NormalPrevSpace.Value == levelId)
            {
                return ViSealedDB<SpaceStruct>.Datas[i].ID;
            }
        }
        return nextLevelId;
    }

}
