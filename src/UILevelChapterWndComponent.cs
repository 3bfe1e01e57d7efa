/*
 * Drives the story chapter map window. It picks which normal or elite chapter to show, builds one
 * map object per reachable chapter side by side in a container, and slides that container one map
 * width at a time to page between chapters. Setting ShowState from a tab click is the main entry:
 * it recalculates the chapter ID, rebuilds the chapter objects, then refreshes stars, star-reward
 * boxes and the progress bar. Normal and elite chapter IDs are kept separately so each tab
 * remembers its own chapter, and ChapterID() returns the one matching the current state.
 * IsChapterMoving is set for the whole page tween and blocks tab switches and further paging until
 * EndMove clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILevelChapterWndComponent : BaseWinPanel
{
    //背景图设为1136，以便滑动地图
    private int mapWidth = 1136;
    /// <summary>
    /// Holds chapter components in chapter order starting at chapter 1, so chapter n is at list
    /// index n - 1; StartMoveChapter and EndMove index it that way.
    /// </summary>
    private List<UILevelChapterComponent> ChapterComponentList = new List<UILevelChapterComponent>();
    private GameObject _nextPageBtn;
    private GameObject _prePageBtn;
    private GameObject _sectionTemplate;
    private int totalStarCount;//章节总星星数
    private int gotStarCount;//挑战成功而获得的星星数
    /// <summary>
    /// One less than the StorySpaceStruct entry count, since chapter objects are built only from
    /// index 1; it bounds paging in StartMoveChapter and initPageBtnView.
    /// </summary>
    private int _totalChapterCount;
    private int _currentChapterID;//若用户当前选择为非精英章节，则此值为当前非精英章节ID
    private int _currentEliteChapterID;//若用户当前选择为精英章节，则此值为当前精英章节ID
    private GameObject StarReward;
    private UILevelChapterComponent currentChapterComponent;
    private GameObject ChapterListContainer;
    private GameObject ChapterTemplate;
    /// <summary>
    /// True from the start of a page tween until EndMove; while set, tab clicks and further page
    /// moves are ignored.
    /// </summary>
    private bool IsChapterMoving;
    /// <summary>
    /// Attached to the chapter reward property list so that changes there reach _OnRewardUpdate.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _RewardUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    public GameObject SectionTemplate
    {
        get { return _sectionTemplate; }
    }

    private CHAPTER_TYPE _showState;//当前选择章节类型
    public CHAPTER_TYPE ShowState
    {
        get { return _showState; }
        set
        {
            _showState = value;
            CalculateShowChapterID();
            initChapterView();
            initView();
        }
    }

    /// <summary>
    /// 决定进入章节界面时默认进入上一个已经通章的章节
    /// </summary>
    private void CalculateShowChapterID()
    {
        List<StorySpaceStruct> allStorySpaces = ViSealedDB<StorySpaceStruct>.ToArray();
        // Entry 0 of the table is not built as a chapter, so the chapter count is one less than
        // the entry count.
        _totalChapterCount = allStorySpaces.Count - 1;

        if (ShowState == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            // Coming back from a level of the same chapter type that earned at least one star
            // reopens that level's chapter.
            if (AllWndInstance.Instance.LevelChapterWndInstance.LastChapterType == CHAPTER_TYPE.CHAPTER_ELITE && AllWndInstance.Instance.LevelChapterWndInstance.LastLevelStar > 0)
            {
                _currentEliteChapterID = AllWndInstance.Instance.LevelChapterWndInstance.LastChapterId;
            }
            else
            {
                // Otherwise an ID chosen earlier in this window is kept, so switching tabs back
                // returns to the chapter last viewed on that tab.
                if (_currentEliteChapterID == 0)//精英本章节界面的第一次初始化，章节ID默认进入精英上一个已经开启的章节
                {
                    _currentEliteChapterID = AllWndInstance.Instance.LevelChapterWndInstance.MaxUnLockChapterID(CHAPTER_TYPE.CHAPTER_ELITE);
                }
            }
        }
        else
        {
            if (AllWndInstance.Instance.LevelChapterWndInstance.LastChapterType == CHAPTER_TYPE.CHAPTER_NORMAL && AllWndInstance.Instance.LevelChapterWndInstance.LastLevelStar > 0)
            {
                _currentChapterID = AllWndInstance.Instance.LevelChapterWndInstance.LastChapterId;
            }
            else
            {
                if (_currentChapterID == 0)//普通本章节界面的第一次初始化，章节ID默认进入普通上一个已经开启的章节
                {
                    _currentChapterID = AllWndInstance.Instance.LevelChapterWndInstance.MaxUnLockChapterID(CHAPTER_TYPE.CHAPTER_NORMAL);
                }
            }

        }

        AllWndInstance.Instance.LevelChapterWndInstance.ClearChapterRecord();//每一次进入章节界面之后就清理，以便下次进入时能有最新的状态
    }

    private UITabContainerComponent tabContainerComponent;

    private bool isInit = false;

    /// <summary>
    /// Builds the two tabs, normal then elite, with each tab's index equal to its CHAPTER_TYPE
    /// value so _TabOnClick can cast TabIndex back to the type.
    /// </summary>
    private void initTabContainer()
    {
        List<CHAPTER_TYPE> tabList = new List<CHAPTER_TYPE>();
        tabList.Add(CHAPTER_TYPE.CHAPTER_NORMAL);
        tabList.Add(CHAPTER_TYPE.CHAPTER_ELITE);

        List<UITabContainerComponent.TabDataStruct> tabDatas = new List<UITabContainerComponent.TabDataStruct>();
        for (int i = 0; i < tabList.Count; i++)
        {
            UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
            tabData.SortIndex = (int)tabList[i];
            tabData.TabIndex = (int)tabList[i];
            // Tab names come from consecutive text entries, one per tab position.
            tabData.TabName = _GetTextName(672 + i);
            if (tabList[i] == CHAPTER_TYPE.CHAPTER_NORMAL)
            {
                tabData.SpriteName = "PuTongAnNiuAnNiu";
            }
            else if (tabList[i] == CHAPTER_TYPE.CHAPTER_ELITE)
            {
                // The elite tab shows a gray sprite while EliteSpaceIsOpen is false; it is checked
                // again, with a tip, when clicked.
                if (EliteSpaceIsOpen())
                {
                    tabData.SpriteName = "JingYingAnNiu";
                }
                else
                {
                    tabData.SpriteName = "gray";
                }
            }
            tabDatas.Add(tabData);
        }
        GameObject tabContainerObj = transform.Find("AnchorTopLeft/TabContainer").gameObject;

        tabContainerComponent = tabContainerObj.AddComponent<UITabContainerComponent>();
        tabContainerComponent.init(_TabOnClick);
        // The elite tab is preselected only when the last recorded chapter type is elite; any
        // other value, including CHAPTER_NONE, selects the normal tab.
        if (AllWndInstance.Instance.LevelChapterWndInstance.LastChapterType == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            tabContainerComponent.SetData(tabDatas, (int)tabList[1], true);
        }
        else
        {
            tabContainerComponent.SetData(tabDatas, (int)tabList[0], true);
        }
        AllWndInstance.Instance.LevelChapterWndInstance.LastChapterType = CHAPTER_TYPE.CHAPTER_NONE;//只用第一次进入时有效
    }

    //点击进入普通或精英章节
    private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        if (IsChapterMoving) return;//移动归来之后才可以点击

        CHAPTER_TYPE selectedChapter = (CHAPTER_TYPE)data.TabIndex;

        if (selectedChapter == CHAPTER_TYPE.CHAPTER_NORMAL)
        {

        }
        else if (selectedChapter == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            // A closed elite tab pops its tip and returns before the tab view or ShowState
            // changes, so the current tab stays selected.
            if (!EliteSpaceIsOpen(true))
            {
                return;
            }
        }

        Component.UpdateTabSelectView(data);
        UISprite spriteShow = Component.TabSelectView.transform.Find("Sprite").GetComponent<UISprite>();
        UISprite spriteShow2 = Component.TabSelectView.transform.Find("Sprite2").GetComponent<UISprite>();
        UILabel textLabel = Component.TabSelectView.transform.Find("Label").GetComponent<UILabel>();
        textLabel.text = data.TabName;
        
        if (selectedChapter == CHAPTER_TYPE.CHAPTER_NORMAL)
        {
            spriteShow.spriteName = "PuTongAnNiuAnNiu";
        }
        else if (selectedChapter == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            spriteShow.spriteName = "JingYingAnNiu";
        }

        // Setting ShowState rebuilds the whole chapter view for the chosen type, even when that
        // type is already shown.
        ShowState = (CHAPTER_TYPE)data.TabIndex;
    }

    /// <summary>
    /// 精英章节开放与否：需要开放精英难度版章节功能  且 配置表中存在精英章节的内部开启
    /// </summary>
    /// <returns></returns>
    private bool EliteSpaceIsOpen(bool popTip = false){
        // The function gate comes first; when it fails, the chapter-level tip below is never
        // reached.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_CHAPTER_ELITE, popTip))
        {
            return false;
        }

        int maxUnLockChapterID = AllWndInstance.Instance.LevelChapterWndInstance.MaxUnLockChapterID(CHAPTER_TYPE.CHAPTER_ELITE);
        // No unlocked elite chapter means elite is closed even when the function itself is open.
        if (maxUnLockChapterID == 0)
        {
            if (popTip)
            {
                StorySpaceStruct storySpace = ViSealedDB<StorySpaceStruct>.Data(1);
                uint firstEliteSpaceID = 0;
                // Scans chapter 1's space nodes in order for the first nonzero elite space, to
                // name the level that must be passed before it.
                for (int j = 0; j < storySpace.m_SpaceList.Length; j++)
                {
                    StorySpaceStruct.SpaceNode spaceNode = storySpace.m_SpaceList[j];
                    uint space = (uint)spaceNode.m_kEliteSpace.Value;
                    if (space > 0)
                    {
                        firstEliteSpaceID = space;
                        break;
                    }
                }

                if (firstEliteSpaceID > 0)
                {
                    SpaceStruct firstEliteSpaceStruct = ViSealedDB<SpaceStruct>.Data(firstEliteSpaceID);
                    uint preLevelID = LocalPlayerControler.Instance.SpaceReqPreLevelPass(firstEliteSpaceID);
                    // The tip appears only when that elite space reports a prerequisite level, and
                    // it shows that level's name.
                    if (preLevelID > 0)
                    {
                        SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data(preLevelID);
                        string msg = string.Format(_GetTextName(671), spaceStruct.Name);
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
                    }
                }
            }
            return false;
        }
        return true;
    }

    private SpaceTalkStruct _needShowTalkSpace;

    public SpaceTalkStruct NeedShowTalkSpace
    {
        get { return _needShowTalkSpace; }
    }

    /// <summary>
    /// Picks the talk entry for the current chapter: the first big space, in the chapter's list
    /// order, that has a SpaceTalkStruct entry and is either still locked or open with zero stars.
    /// It stays null if none qualifies. Example: big spaces A, B and C with talk entries on B and
    /// C, where A and B have stars and C is locked, gives C.
    /// </summary>
    public void CalculateShowBossAvatarLevelId()
    {
        _needShowTalkSpace = null;
        int cId = ChapterID();
        Dictionary<uint, SpaceTalkStruct> talkSpaceDic = new Dictionary<uint, SpaceTalkStruct>();

        for (int i = 0; i < ViSealedDB<SpaceTalkStruct>.Datas.Count; i++)
        {
            SpaceTalkStruct curData = ViSealedDB<SpaceTalkStruct>.Datas[i];
            if (curData.ChapterID == cId)
            {
                // Keyed by space ID; if two entries in this chapter share a space, the later one
                // in the table wins.
                talkSpaceDic[(uint)curData.SpaceID] = curData;
            }
        }

        for (int j = 0; j < ViSealedDB<StorySpaceStruct>.Data(cId).m_SpaceList.Length; j++)
        {
            StorySpaceStruct.SpaceNode spaceNode = ViSealedDB<StorySpaceStruct>.Data(cId).m_SpaceList[j];
            // LevelId picks the elite or normal space of the node according to the current
            // ShowState.
            uint space = (uint)LevelId(spaceNode);
            if (IsBigSpace(spaceNode) && talkSpaceDic.ContainsKey(space))
            {
                bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(space, false);
                var stars = LocalPlayerControler.Instance.GetStars(space, false);
                if ((isOpen && stars == 0) || (!isOpen))
                {
                    _needShowTalkSpace = talkSpaceDic[space];
                    break;
                }
            }
        }
        talkSpaceDic.Clear();
    }

    public override void Show()
    {
        base.Show();
        // The tab container is added and initialised only on the first Show; later shows only
        // refresh the red-dot tips.
        if (!isInit)
        {
            initTabContainer();
        }
        isInit = true;
        SetServantPoint();
        SetTaskPoint();
        SetBeiBaoPoint();
        StartCoroutine(UIMainComponent.CheckQuestReward());
    }

    /// <summary>
    /// This method and the next two each toggle the child named Tip on a bottom-right button, using
    /// the matching window's own check.
    /// </summary>
    public void SetServantPoint()
    {
        HeroBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantOperateEnable());
    }

    public void SetTaskPoint()
    {
        // When the task function is locked, the tip is forced off whatever the task state is.
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TASK, false))
        {
            TaskBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.TasksWndInstance.IsTaskCollectabe());
        }
        else
        {
            TaskBtn.transform.Find("Tip").gameObject.SetActive(false);
        }
    }
    //只有当需要装备中出现红点时 才会显示出装备红点
    public void SetBeiBaoPoint()
    {
        BeiBaoBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.PackageInstance.EquipComposeEnable());
    }

    /// <summary>
    /// Returns the elite or normal current chapter ID according to ShowState; every per-chapter
    /// lookup in this window goes through it.
    /// </summary>
    private int ChapterID()
    {
        int chapterID = _currentChapterID;
        if (ShowState == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            chapterID = _currentEliteChapterID;
        }
        return chapterID;
    }

    /// <summary>
    /// Destroys every previously built chapter object, then clones ChapterTemplate once per chapter
    /// from table index 1, names each clone by its index and sets its data. Only the current
    /// chapter of the active type is explicitly activated; the other clones keep whatever active
    /// state they inherit from the template.
    /// </summary>
    private void initChapterView()
    {
        foreach (UILevelChapterComponent comp in ChapterComponentList)
        {
            NGUITools.Destroy(comp.gameObject);
        }
        ChapterComponentList.Clear();

        int cId = ChapterID();
        List<StorySpaceStruct> AllStorySpaces = ViSealedDB<StorySpaceStruct>.Datas;

        for (int i = 1; i < AllStorySpaces.Count; i++)
        {
            StorySpaceStruct ChapterSpace = AllStorySpaces[i];
            GameObject ChapterObject = NGUITools.AddChild(ChapterListContainer, ChapterTemplate);
            ChapterObject.name = i.ToString();

            if (ShowState == CHAPTER_TYPE.CHAPTER_ELITE)//精英
            {
                if (i == _currentEliteChapterID)
                {
                    ChapterObject.SetActive(true);
                }
            }
            else//普通
            {
                if (i == _currentChapterID)
                {
                    ChapterObject.SetActive(true);
                }
            }

            // Chapters are laid out left to right one map width apart: chapter 1 at 0, chapter 3
            // at 2272.
            ChapterObject.transform.localPosition = new Vector3(mapWidth * (i - 1), 0, 0);
            UILevelChapterComponent ChapterComponent = ChapterObject.GetComponent<UILevelChapterComponent>();
            // The component is added and initialised only when the template clone does not already
            // carry one.
            if (ChapterComponent == null)
            {
                ChapterComponent = ChapterObject.AddComponent<UILevelChapterComponent>();
                ChapterComponent.init();
            }
            ChapterComponent.SetData(i, ChapterSpace, this);
            ChapterComponentList.Add(ChapterComponent);//把已解锁的章节全部存储起来，一直显示在最新开启的章节内
            if (i == cId)
            {
                currentChapterComponent = ChapterComponent;
            }

            // Stops after the last chapter whose successor is not open, checked while ignoring the
            // player-level requirement, so the list holds only reachable chapters; the last table
            // chapter never triggers this check.
            if (i < AllStorySpaces.Count - 1 && !ChapterIsOpen(i + 1, true, false))
            {
                break;
            }
        }


        // Shifts the container so the current chapter sits where chapter 1 would: for cId 3 the
        // container x is -2272, which cancels chapter 3's +2272.
        ChapterListContainer.transform.localPosition = new Vector3((cId - 1) * -mapWidth, 0, 0);

        initPageBtnView();
    }

    private UIWidget ProgressBar;

    /// <summary>
    /// Resolves child objects by fixed hierarchy paths; if a path does not match the prefab, Find
    /// returns null and the following gameObject access throws.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        StarReward = transform.Find("AnchorBottomLeft/Reward").gameObject;
        ProgressBar = transform.Find("AnchorBottomLeft/Reward/StarBar/ProgressBar").GetComponent<UIWidget>();

        anchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
        _SetAnchorBase(anchorBottomLeftObj, UIAnchor.Side.BottomLeft);

        _nextPageBtn = transform.Find("AnchorRight/NextBtn").gameObject;
        _prePageBtn = transform.Find("AnchorLeft/PreBtn").gameObject;
        _sectionTemplate = transform.Find("AnchorCenter/SectionTemplate").gameObject;
        //该物体位置与地图背景重合
        ChapterListContainer = transform.Find("AnchorCenter/ChapterPanel/ChapterListContainer").gameObject;
        ChapterTemplate = transform.Find("AnchorCenter/ChapterTemplate").gameObject;

        TaskBtn = transform.Find("AnchorBottomRight/Grid/TaskBtn").gameObject;
        HeroBtn = transform.Find("AnchorBottomRight/Grid/HeroBtn").gameObject;
        BeiBaoBtn = transform.Find("AnchorBottomRight/Grid/BeiBaoBtn").gameObject;

        LevelLimitGfitBtn = transform.Find("AnchorTopRight/LevelLimitGiftBtn").gameObject;
        // The gift button's initial visibility comes from the recharge manager;
        // RefreshLvLimitGiftBtnDisplay changes it later.
        LevelLimitGfitBtn.SetActive(TimeLimitRechargeManger.Instance.IsNeedShowExternalCall());
        UIMainActivityTimeLimitRechargeBtnComponent timeLimitRechargeComponent = LevelLimitGfitBtn.GetComponent<UIMainActivityTimeLimitRechargeBtnComponent>();
        if (timeLimitRechargeComponent == null)
        {
            timeLimitRechargeComponent = LevelLimitGfitBtn.AddComponent<UIMainActivityTimeLimitRechargeBtnComponent>();
        }
    }

    public void RefreshLvLimitGiftBtnDisplay(bool needShow)
    {
        // Unity cannot start a coroutine on an inactive object, so while the window is hidden the
        // call is skipped and the button keeps its previous state.
        if (this.gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayRefreshLvLimitGiftBtnDisplay(needShow));
        }
    }

    private IEnumerator DelayRefreshLvLimitGiftBtnDisplay(bool needShow)
    {
        // Yielding a non-null value resumes on the next frame, so the visibility is applied one
        // frame late.
        yield return 1;//如果因为角色升级引起此处调用时，主界面上对人物属性的显示还没有更新出来，此处就可能出错
        LevelLimitGfitBtn.SetActive(needShow);
    }

    private void TimeLimitRechargeOnClick(GameObject go)
    {
        AllWndInstance.Instance.LevelChapterWndInstance.JumpToChild(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, 1, false);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_nextPageBtn).onClick = _ChapterPageBtnOnClick;
        UIEventListener.Get(_prePageBtn).onClick = _ChapterPageBtnOnClick;
        UIEventListener.Get(TaskBtn).onClick = TaskBtnOnClick;
        UIEventListener.Get(HeroBtn).onClick = HeroBtnOnClick;
        UIEventListener.Get(BeiBaoBtn).onClick = BeiBaoBtnOnClick;

        UIEventListener.Get(LevelLimitGfitBtn).onClick = TimeLimitRechargeOnClick;

        // The property listener is attached here and detached in DeleteEventListener, not in
        // RemoveEventListener.
        addPropertyListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        removePropertyListener();
    }

    private void addPropertyListener()
    {
        // Ends the callback first, so each attach starts from an ended callback rather than
        // stacking on a live one.
        removePropertyListener();
        ViReceiveDataNode propertyList = Player.LocalPlayer.Property.ChapterRewardPropertyList;
        propertyList.CallbackList.Attach(_RewardUpdateCallback, _OnRewardUpdate);
    }

    private void removePropertyListener()
    {
        _RewardUpdateCallback.End();
    }

    public void _OnRewardUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
    {

        // Forwards the change to every star-reward box, including inactive ones, and each box
        // refreshes itself.
        UILevelStarRewardComponent[] stars = StarReward.GetComponentsInChildren<UILevelStarRewardComponent>(true);

        foreach (var star in stars)
        {
            star._OnRewardUpdate();
        }
    }

    /// <summary>
    /// Refreshes the current chapter's stars, reward boxes, progress bar and section views; it is
    /// called from the ShowState setter and after each page move.
    /// </summary>
    private void initView()
    {
        CalculateShowBossAvatarLevelId();
        // Only big spaces count: each adds its earned stars to gotStarCount and 3 to
        // totalStarCount, so a chapter with five big spaces has a total of 15.
        totalStarCount = 0;
        gotStarCount = 0;
        int cId = ChapterID();
        for (int j = 0; j < ViSealedDB<StorySpaceStruct>.Data(cId).m_SpaceList.Length; j++)
        {
            StorySpaceStruct.SpaceNode spaceNode = ViSealedDB<StorySpaceStruct>.Data(cId).m_SpaceList[j];
            if (IsBigSpace(spaceNode))
            {
                gotStarCount += LocalPlayerControler.Instance.GetStars((uint)LevelId(spaceNode), false);
                totalStarCount += 3;
            }
        }

        int Max = 0;
        StarReward.SetActive(true);
        // One reward box per star threshold, found by the names RewardBox0, RewardBox1 and so on;
        // the normal or elite reward list is chosen by the current mode.
        for (int i = 0; i < StorySpaceStruct.SPACE_MAX_STAR; i++)
        {
            GameObject RewardBox = StarReward.transform.Find("RewardBox" + i).gameObject;

            UILevelStarRewardComponent RewardComponent = RewardBox.GetComponent<UILevelStarRewardComponent>();
            if (RewardComponent == null)
            {
                RewardComponent = RewardBox.AddComponent<UILevelStarRewardComponent>();
            }

            StorySpaceStruct.RewardNode Reward;
            if (IsEitleMode() == false)
                Reward = ViSealedDB<StorySpaceStruct>.Data(cId).NormalStarRewards[i];
            else
                Reward = ViSealedDB<StorySpaceStruct>.Data(cId).EliteStarRewards[i];
            RewardComponent.init(Reward, i);
            RewardComponent.SetData(gotStarCount, cId, IsEitleMode());

            if (Reward.ReqStar > Max)
            {
                Max = Reward.ReqStar;
            }
        }

        //进度条的区域是266。它是分四段。前面60是第一段。第二段到最后也是60，那么要减去120的长度再除以三。如果大于第二个奖励区。只有是最大区域在增长。
        int Count = 266;
        int FirstLen = 60;
        // With integer division, PerLen is (266 - 120) / 3 = 48.
        int PerLen = (Count - FirstLen * 2) / 3;
        // Width by stars: 12 or more fills all 266; 10 stars gives 2.5 * 48 + 120 = 240; 6 stars
        // gives 1.5 * 48 + 60 = 132; 3 stars gives 0.75 * 48 = 36.
        if (gotStarCount >= 12)
        {
            ProgressBar.width = Count;
        }
        else if (gotStarCount > 8)
        {
            ProgressBar.width = (int)((gotStarCount / (float)4) * PerLen) + FirstLen * 2;
        }
        else if (gotStarCount > 4)
        {
            ProgressBar.width = (int)((gotStarCount / (float)4) * PerLen) + FirstLen;
        }
        else
        {
            ProgressBar.width = (int)((gotStarCount / (float)4) * PerLen);
        }

        // Only the component whose index equals the current chapter builds its view; all others
        // clear theirs.
        foreach (UILevelChapterComponent comp in ChapterComponentList)
        {
            if (cId == comp.index)
            {
                comp.initView();
            }
            else
            {
                comp.clearView();
            }
        }
    }

    /// <summary>
    /// Returns the elite or normal space ID of a node; when no type is given it uses the current
    /// _showState, so the result changes when the tab changes.
    /// </summary>
    public int LevelId(StorySpaceStruct.SpaceNode spaceNode, CHAPTER_TYPE chapterType = CHAPTER_TYPE.CHAPTER_NONE)
    {
        if (chapterType == CHAPTER_TYPE.CHAPTER_NONE)
        {
            chapterType = _showState;
        }

        if (chapterType == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            return spaceNode.m_kEliteSpace.Data.ID;
        }
        else
        {
            return spaceNode.m_kSpace.Data.ID;
        }
    }

    /// <summary>
    /// A node counts as big when its SpaceStruct for the current mode has IsBigSpace above zero.
    /// </summary>
    private bool IsBigSpace(StorySpaceStruct.SpaceNode spaceNode)
    {
        int space = LevelId(spaceNode);
        SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data(space);
        return spaceStruct.IsBigSpace > 0;
    }

    /// <summary>
    /// The next button shows only when the current chapter is below _totalChapterCount, the
    /// previous button only above chapter 1, and both need more than one chapter. Each button's Tip
    /// marks a claimable star reward in the neighbouring chapter, judged in the current mode.
    /// </summary>
    private void initPageBtnView()
    {
        //边缘更换不同的地图
        int cId = ChapterID();
        if (_totalChapterCount > 1 && cId < _totalChapterCount)
        {
            _nextPageBtn.SetActive(true);
            _nextPageBtn.transform.Find("Tip").gameObject.SetActive(CheckChapterReward(cId + 1));
        }
        else
        {
            _nextPageBtn.SetActive(false);
        }

        if (_totalChapterCount > 1 && cId > 1)
        {
            _prePageBtn.SetActive(true);
            _prePageBtn.transform.Find("Tip").gameObject.SetActive(CheckChapterReward(cId - 1));
        }
        else
        {
            _prePageBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Returns true when the chapter has a star reward whose star requirement is met but whose bit
    /// in the claimed mask is not set. Example: mask 1 (reward 0 claimed), 9 stars and reward 1
    /// needing 8: reward 0 gets mask 2 and reward 1 gets mask 1, so the result is true.
    /// </summary>
    private bool CheckChapterReward(int cId)
    {
        int cStarCount = 0;
        for (int j = 0; j < ViSealedDB<StorySpaceStruct>.Data(cId).m_SpaceList.Length; j++)
        {
            StorySpaceStruct.SpaceNode spaceNode = ViSealedDB<StorySpaceStruct>.Data(cId).m_SpaceList[j];
            if (IsBigSpace(spaceNode))
            {
                cStarCount += LocalPlayerControler.Instance.GetStars((uint)LevelId(spaceNode), false);
            }
        }
        int rewardMask = 0;
        ViStreamUInt32 chapterId = new ViStreamUInt32((uint)cId);
        // A chapter with no reward record keeps rewardMask 0, meaning no reward is treated as
        // claimed.
        if (Player.LocalPlayer.Property.ChapterRewardPropertyList.Contain(chapterId))
        {
            ReceiveDataChapterRewardProperty chapterReward = new ReceiveDataChapterRewardProperty();
            Player.LocalPlayer.Property.ChapterRewardPropertyList.TryGetValue(chapterId, out chapterReward);
            if (IsEitleMode() == false)
            {
                rewardMask = (int)chapterReward.NomalRewardMask;
            }
            else
            {
                rewardMask = (int)chapterReward.EliteRewardMask;
            }
        }

        for (int i = 0; i < StorySpaceStruct.SPACE_MAX_STAR; i++)
        {
            StorySpaceStruct.RewardNode Reward;
            if (IsEitleMode() == false)
                Reward = ViSealedDB<StorySpaceStruct>.Data(cId).NormalStarRewards[i];
            else
                Reward = ViSealedDB<StorySpaceStruct>.Data(cId).EliteStarRewards[i];

            int mask = 0;

            // The claimed bit overrides the star check, so a claimed reward never counts.
            if (cStarCount >= Reward.ReqStar) mask = 1;
            if ((rewardMask & (1 << i)) > 0) mask = 2;

            if (mask == 1)
            {
                return true;
            }
        }
        return false;

    }

    /// <summary>
    /// Going back clears the last chapter and star record, so the next entry does not jump to that
    /// chapter through CalculateShowChapterID.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
        AllWndInstance.Instance.LevelChapterWndInstance.LastChapterId = 0;
        AllWndInstance.Instance.LevelChapterWndInstance.LastLevelStar = 0;
    }

    #region 移动翻页相关操作
    //译：翻下一页按钮的点击事件
    private void _ChapterPageBtnOnClick(GameObject go)
    {
        // Both page buttons share this handler; anything other than the next button moves back one
        // chapter.
        if (go == _nextPageBtn)
        {
            StartMoveChapter(1);
        }
        else
        {
            StartMoveChapter(-1);
        }
    }

    #endregion

    #region 任务

    private GameObject TaskBtn;
    private GameObject HeroBtn;
    private GameObject BeiBaoBtn;

    private GameObject LevelLimitGfitBtn;

    private void TaskBtnOnClick(GameObject go)
    {
        // With the task function locked, the check shows its tip and the task window is not
        // opened.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TASK, true))
        {
            return;
        }

        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_TASKS_VIEW);

    }
    #endregion

    #region 伙伴

    private void HeroBtnOnClick(GameObject go)
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT);
    }
    #endregion

    #region 随身

    private void BeiBaoBtnOnClick(GameObject go)
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Package);
        // The package type is set after switching to the package window.
        AllWndInstance.Instance.PackageInstance.SetData(UIPackageWnd.PackageType.PACKAGE);
    }

    #endregion


    //章节中是否有开放的关卡，从而判断此章节是否开放
    /// <summary>
    /// 章节完全不开放的情形：对应配置表中某个章节的开启时，该章节没有设置开启关卡，或者开启该章节的关卡没有开放
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    private bool ChapterIsOpen(int chapterId, bool ignoreLevelCheck, bool popTip)
    {
        uint space1 = 0;
        for (int j = 0; j < ViSealedDB<StorySpaceStruct>.Data(chapterId).m_SpaceList.Length; j++)
        {
            StorySpaceStruct.SpaceNode spaceNode = ViSealedDB<StorySpaceStruct>.Data(chapterId).m_SpaceList[j];
            uint space = (uint)LevelId(spaceNode);
            if (space > 0)
            {
                if (space1 == 0)
                {
                    space1 = space;
                }
                bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(space, ignoreLevelCheck);
                if (isOpen)
                {
                    return true;
                }
            }
        }

        if (popTip)
        {
            SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data(space1);
            int needChapter = LocalPlayerControler.Instance.SpaceReqPlayerLevelPass(space1);
            if (needChapter > 0)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(3047).Name, needChapter));
            }

            bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(space1, false);//如果前置关卡没有启用，那么第一关肯定是不开启的

            uint space = LocalPlayerControler.Instance.SpaceReqPreLevelPass(space1);
            if (space > 0)
            {
                SpaceStruct spaceStruct1 = ViSealedDB<SpaceStruct>.Data(space);
                string msg = string.Format(_GetTextName(671), spaceStruct1.Name);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
            }
        }
        return false;
    }

    private int _lastMoveStep;
    //开始移动新的章节
    public void StartMoveChapter(int moveStep)
    {
        if (IsChapterMoving) return;//需要移动章节，在接受到Hide时就一定是IsChapterMoving = false
        int cId = ChapterID();
        if (cId + moveStep > _totalChapterCount) return;
        if (cId + moveStep < 1) return;
        if (!ChapterIsOpen(cId + moveStep, false, true)) return;
        IsChapterMoving = true;
        _lastMoveStep = moveStep;
        if (_showState == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            _currentEliteChapterID += moveStep;
            // List index is chapter ID minus 1, since the list starts at chapter 1.
            ChapterComponentList[_currentEliteChapterID - 1].gameObject.SetActive(true);
        }
        else
        {
            _currentChapterID += moveStep;
            ChapterComponentList[_currentChapterID - 1].gameObject.SetActive(true);
        }

        initPageBtnView();

        // Section effects are hidden during the slide and shown again in EndMove.
        showSectionEffect(false);

        // Moving forward shifts the container left by one map width, for example from -1136 to
        // -2272 when going from chapter 2 to chapter 3.
        Vector3 nextPosition = ChapterListContainer.transform.localPosition + new Vector3(moveStep * -mapWidth, 0f, 0f);

        // iTween calls EndMove by name on this object once the 0.5 second local move finishes.
        iTween.MoveTo(ChapterListContainer, iTween.Hash("position", nextPosition, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInCubic, "islocal", true,
                                                        "oncompletetarget", gameObject, "oncomplete", "EndMove"));
    }

    /// <summary>
    /// Clears the moving flag, restores effects, refreshes the new chapter, then hides the chapter
    /// just left. Example: moving +1 to chapter 4 hides list index 4 - 1 - 1 = 2, which is chapter
    /// 3; moving -1 to chapter 2 hides index 2 - 1 + 1 = 2, also chapter 3.
    /// </summary>
    private void EndMove()
    {
        IsChapterMoving = false;
        showSectionEffect(true);
        initView();
        if (_showState == CHAPTER_TYPE.CHAPTER_ELITE)
        {
            ChapterComponentList[_currentEliteChapterID - 1 + (_lastMoveStep == -1 ? 1 : -1)].gameObject.SetActive(false);
        }
        else
        {
            ChapterComponentList[_currentChapterID - 1 + (_lastMoveStep == -1 ? 1 : -1)].gameObject.SetActive(false);
        }
    }

    #region 功能方法
    //当是精英副本时为true
    public bool IsEitleMode()
    {
        return ShowState == CHAPTER_TYPE.CHAPTER_ELITE;
    }

    public void showStarEffect(bool value)
    {
        // Passes the flag to every star-reward box under StarReward, including inactive ones.
        UILevelStarRewardComponent[] stars = StarReward.GetComponentsInChildren<UILevelStarRewardComponent>(true);

        foreach (var star in stars)
        {
            star.switchShowNpc(value);
        }
    }

    public void showSectionEffect(bool value)
    {
        // Only the current chapter's component receives the flag.
        int cId = ChapterID();
        foreach (UILevelChapterComponent comp in ChapterComponentList)
        {
            if (cId == comp.index)
            {
                comp.showSectionEffect(value);
            }
        }
    }

    public void showSpalash(int splashID)
    {
   
    }
    #endregion
}
