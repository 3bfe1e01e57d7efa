/*
 * Drives the main window. On open it attaches the bottom bar, requests messages and offline
 * rewards, and adjusts the camera on screens close to 4:3. It also starts a coroutine on Main that
 * preloads windows for unlocked features and then readies three sealed tables. SwitchToChild hides
 * the city avatar and cameras, and Back shows them again when OpenChildType is 1.
 * checkFunctionIsOpen gates a feature by a cleared space and the player's level, using
 * LevelLimitStruct rows; the preloader and the world boss button both call it. Team level-ups that
 * happen outside the big and JiangHu spaces wait in LockList until CheckTeamLevelUp opens a single
 * window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMainWnd : ViewController
{
    public bool LevelUpLock;
    private UIMainComponent _comp;
    /// <summary>
    /// Pending team level-ups recorded by openTeamLevelUpWnd; only the count matters.
    /// CheckTeamLevelUp clears the list after opening one window, so three queued entries still
    /// give a single window.
    /// </summary>
    private List<bool> LockList = new List<bool>();
    public Color ambientColor;
    public bool IsShowWuLinMasterBtn;
    /// <summary>
    /// Set from the local clock when the window object is built, not from server time.
    /// </summary>
    public DateTime StartServerTime = DateTime.Now;
    public UIMainWnd(WndModuleDefine.WNDMODULE model,
        string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIMainComponent Comp
    {
        // Null until AddReference has run on the window's root.
        get { return _comp; }
    }


    public override void Open()
    {
        base.Open();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this);
        // 开启时请求一次小纸条信息
        JudianManager.Instance.RequestSimpleMessage();
        JudianManager.Instance.RequestJudianOfflineReward();
        _comp.updateTipView();
       // A width-to-height ratio within 0.1 of 4:3 sets the view to 68. For example, 1024x768
       // gives 1.333 and matches, while 1136x640 gives 1.775 and does not.
       if (Math.Abs((float) Screen.width/Screen.height - 4/(float) 3) < 0.1)
        {
            Camera.main.fieldOfView = 68;
        }
         
        UIWaitingResponseWnd.OpenResponseWnd(1.5f);

        ambientColor = RenderSettings.ambientLight;
        if (AllWndInstance.Instance.UIPromotionADWndInstance.CanPop)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PROMOTION_AD);
        }
        // Runs on Main, so it keeps going after this window closes; StartPreLoadWnd checks IsOpen
        // itself before preloading.
        Main.instance.StartCoroutine(StartPreLoadWnd());
        cMainCameraManager.EnableFollowCamera(false);
    }
    System.Collections.IEnumerator StartPreLoadWnd()
    {
        // After 0.2 s, preloading happens only if the window is still open; the table readying
        // after the block runs either way.
        yield return new WaitForSeconds(0.2f);
        if (IsOpen())
        {
            List<string> mPreLoadWndPrefabList = new List<string>();
            // popTip false checks the unlock silently, so no locked-feature notice appears during
            // preload.
            var isOpen = AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_RALATIONSHIP, false);
            if (isOpen)
            {
                mPreLoadWndPrefabList.Add("p_UIRalationWnd");
            }
            var isOpen2 = AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_SKILL_UP, false);
            if (isOpen2)
            {
                mPreLoadWndPrefabList.Add("P_UIServantNewWnd");
            }
            var isOpen3 = AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_DROP_HERO, false);
            if (isOpen3)
            {
                mPreLoadWndPrefabList.Add("P_DrawCardNew");
            }
            if (mPreLoadWndPrefabList.Count > 0)
            {
                // Yields a frame after each PreLoadWnd call, so with three unlocked features the
                // loads land on three successive frames.
                for (var i = 0; i < mPreLoadWndPrefabList.Count; ++i)
                {
                    cWndManager.Instance.PreLoadWnd(mPreLoadWndPrefabList[i]);
                    yield return null;
                }
            }
        }
        // The three tables are readied one after another, about 2, 3 and 4 seconds after the
        // preload block ends.
        yield return new WaitForSeconds(2.0f);
        ViSealedDB<SpaceStruct>.Ready();
        yield return new WaitForSeconds(1.0f);
        ViSealedDB<EquipStruct>.Ready();
        yield return new WaitForSeconds(1.0f);
        ViSealedDB<HeroStruct>.Ready();
        yield return null;
    }

    
    private int _formerUnlockChapterID = -1;
    /// <summary>
    /// Reports whether currentID has passed the last seen chapter, for normal chapters only. The
    /// first call just records a baseline: starting from -1, a call with 3 stores 3 and returns
    /// false, a later 3 returns false, and 4 returns true and stores 4. Non-normal chapter types
    /// return false without touching the baseline.
    /// </summary>
    private bool isUnlockNewChapter(int currentID)
    {
        if (AllWndInstance.Instance.LevelChapterWndInstance.LastChapterType != CHAPTER_TYPE.CHAPTER_NORMAL)
        {
            return false;
        }
        if (_formerUnlockChapterID == -1)
        {
            _formerUnlockChapterID = currentID;
            return false;
        }
        else
        {
            if (currentID > _formerUnlockChapterID)
            {
                _formerUnlockChapterID = currentID;
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    void showSplash(int chapID)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPLASH_WND);
        AllWndInstance.Instance.SplashWndInstance.SetData(chapID);
    }

    public override void Show()
    {        
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this);        
        base.Show();
        // These checks run on each Show call, not only in Open.
        AllWndInstance.Instance.ActivityTurnTableWndInstance.CheckTurntable();
        TimeLimitRechargeManger.Instance.BindLevelLimitRewardEventListener();
        AllWndInstance.Instance.DiscountStoreWndInstance.RequestRechargeShopData();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void Back()
    {
        // Captured before base.Back runs, so the check below uses the values as they were before
        // going back.
        int OpenChildModule = OpenChildType;
        WndModuleDefine.WNDMODULE childModule = Child;
        base.Back();
        // Type 1 turns the city camera, follow camera and avatar back on after SwitchToChild
        // turned them off, and refreshes the tips.
        if (OpenChildModule == 1 )
        {
            SetActive_MainCityCamera(true);
            _comp.updateTipView();
            MainCityAvatarComponent.Instance.ActiveRoleGameObject(true);
        }
    }
    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }
    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
        // Hides the city avatar and both cameras while a child covers the main window.
        MainCityAvatarComponent.Instance.ActiveRoleGameObject(false);
        SetActive_MainCityCamera(false);
    }

    public override void CloseChild()
    {
        base.CloseChild();
    }

    public override void AddReference() {
        base.AddReference();
        // Uses the UIMainComponent under Anchors, adds one when the prefab has none, and registers
        // it as a sub panel.
        this._comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UIMainComponent>();
        if(null == _comp) {
            _comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMainComponent>();
        }
        this.AddSubPanel(this._comp);

    }

public override void AddEventListener() {
        base.AddEventListener();
    }
        
    public override void DeleteEventListener() {
        base.DeleteEventListener();
        // _comp is still null if AddReference has not run.
        if (_comp != null)
        {
            _comp.DeleteEventListener();
        }
    }
    void SetActive_MainCityCamera(bool bActive)
    {
        MainCityCameraMgr.Instance.SetActive(bActive);
        cMainCameraManager.EnableFollowCamera(bActive);
    }

    public void openTeamLevelUpWnd()
    {
        // In the big space or the JiangHu space, the window opens once no reward display is open;
        // anywhere else the level-up is only queued for CheckTeamLevelUp.
        if(GameWorld.Instance.IsInBigSpace() || GameWorld.Instance.IsJiangHuSpace())
        {
                Main.instance.StartCoroutine(OpenTeamLevelUpWnd_Delayed());
        } else {
            LockList.Add(true);
        }
    }

    public bool CanTeamLevelUp()
    {
        return LockList.Count > 0;
    }

    /// <summary>
    /// When anything is queued, returns true, starts the delayed open and empties the queue. Later
    /// calls return false until another level-up is queued.
    /// </summary>
    public bool CheckTeamLevelUp()
    {
        if (LockList.Count > 0)
        {
            Main.instance.StartCoroutine(OpenTeamLevelUpWnd_Delayed());
            LockList.Clear();
            return true;
        }
        else
        {
            return false;
        }
    }

    System.Collections.IEnumerator OpenTeamLevelUpWnd_Delayed()
    {
        // Polls each frame, so the level-up window never opens while a reward display is open.
        while (AllWndInstance.Instance.RewardShowViewWndInstance.IsOpen())
        {
            yield return null;
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TEAM_LEVEL_UP);
    }

    /// <summary>
    /// Finds the first LevelLimitStruct row of this type; with no row, the feature counts as open.
    /// A positive LimitSpaceID needs at least one star in that space, and this is checked before
    /// the level, so a feature failing both shows the space tip. A positive iNeedLevel above the
    /// player's level also locks it: iNeedLevel 20 at level 15 returns false. popTip false
    /// suppresses the notice but not the result.
    /// </summary>
    public bool checkFunctionIsOpen(LevelLimitType type, bool popTip = true)
    {
        LevelLimitStruct levelLimit = null;
        for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
        {
            LevelLimitStruct temp = ViSealedDB<LevelLimitStruct>.Datas[i];
            if (temp.kLimitType.Value == (int)type)
            {
                levelLimit = temp;
                break;
            }
        }
        if (levelLimit != null)
        {
            if (levelLimit.LimitSpaceID > 0 )
            {                
                int star = LocalPlayerControler.Instance.GetStars((uint)levelLimit.LimitSpaceID);
                if(star == 0)
                {
                    if(popTip)
                    {
                        SpaceStruct spaceData =ViSealedDB<SpaceStruct>.Data(levelLimit.LimitSpaceID);
                        string Note = string.Empty;
                        // Fight-again uses text 1258 and every other type uses 1251; both are
                        // filled with the space name.
                        if(type == LevelLimitType.LIMIT_TYPE_FIGHT_AGAIN)
                        {
                            Note = string.Format(ViSealedDB<UITextStruct>.Data(1258).Name,spaceData.Name);
                        }else{
                            Note = string.Format(ViSealedDB<UITextStruct>.Data(1251).Name,spaceData.Name);
                        }
                        
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, Note);
                    }
                    return false;
                }

            }

            if (levelLimit.iNeedLevel > 0 && levelLimit.iNeedLevel > Player.LocalPlayer.Property.Level.Value)
            {
                if(popTip)
                {
                    // The row's own Note is the format string, filled with the needed level.
                    string Note = string.Format(levelLimit.Note, levelLimit.iNeedLevel);
                    
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, Note);
                }
                
                return false;
            }

        }
        return true;
    }
            
    public bool checkFriendTips() {
                
        //情缘红点
        if ((Player.LocalPlayer.Property.FriendApplyPropertyList.Array.Count > 0))
            return true;
        //体力可赠送/索要
        if (AllWndInstance.Instance.FriendWndInstance.CheckGetAllTiLi() ||
            AllWndInstance.Instance.FriendWndInstance.CheckSendAllTiLi())
        {
            return true;
        }
        return false;
    }
        
    /// <summary>
    /// Returns false below the relationship unlock level; this check compares level only and
    /// ignores the space requirement. Otherwise it returns true as soon as one friendship with no
    /// intimacy yet is affordable with XianYu and the player owns both of its heroes, at indexes 1
    /// and 0. If none qualifies, it falls back to the relationship window's InTip flag.
    /// </summary>
    public bool checkRalationTips(int id)
    {
        LevelLimitStruct levelLimit = null;
        for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
        {
            LevelLimitStruct temp = ViSealedDB<LevelLimitStruct>.Datas[i];
            if (temp.kLimitType.Value == (int)LevelLimitType.LIMIT_TYPE_RALATIONSHIP)
            {
                levelLimit = temp;
                break;
            }
        }
        if(levelLimit != null && levelLimit.iNeedLevel > (int)Player.LocalPlayer.Property.Level)
        {
            return false;
        }
        List<FriendshipStruct> ships = new List<FriendshipStruct>(ViSealedDB<FriendshipStruct>.Datas);

        for (int i = 0; i < ships.Count; i++)
        {

            // Entries whose friend already has a nonzero IntimateID are skipped.
            if (LocalPlayerControler.Instance.GetFriendByid(ships[i].ID).IntimateID != 0)
            continue;
            FriendshipStruct friendShip = ViSealedDB<FriendshipStruct>.Data(ships[i].ID);
            if (LocalPlayerControler.Instance.LocalPlayer.Property.XianYu >= ships[i].GouYuComplexNeed)
            {
                if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(
                    friendShip.FriendHeroNodeList[1].FriendHero.Data.ID) != null)
                    if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(
                        friendShip.FriendHeroNodeList[0].FriendHero.Data.ID) != null)
                        return true;
            }
        }
        return AllWndInstance.Instance.RalationShipInstance.InTip;
    }

    public ResolutionEnmu ScreenResolution()
    {
       // Maps the aspect ratio to one of three layouts, testing 1.5 first. 960x640 gives 1.5 and
       // takes the first branch, 2048x1536 gives 1.333 and takes the second, and 1920x1080 gives
       // 1.778 and falls through to 1136x640. Ratios from about 1.4 to 1.433 fall in both windows
       // and take the first.
       if (Math.Abs((float)Screen.width / Screen.height - 1.5) < 0.1)
        {
            return ResolutionEnmu.Resolution_960_640;
        } else if (Math.Abs((float) Screen.width/ Screen.height - 4/(float) 3) < 0.1)
        {
            return ResolutionEnmu.Resolution_1024_768;
        }
        return ResolutionEnmu.Resolution_1136_640;
    }

    public void TryOpenWnd(WndModuleDefine.WNDMODULE wndType, int openType = 1 )
    {
        ViewController mCurWnd = AllWndInstance.Instance.MainWndInstance;
        // Inside the JiangHu space, the child is hosted by the JiangHu lobby window instead of
        // this one.
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            mCurWnd = AllWndInstance.Instance.JiangHuLobbyMainWndInstance;
        }
        // openType 1 uses SwitchToChild, which on this window also hides the avatar and cameras;
        // any other value pops the child instead.
        if (openType == 1)
        {
            mCurWnd.SwitchToChild(wndType);
        }
        else
        {
            mCurWnd.PopChild(wndType);
        }
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25]);

    }

    public void onRewardOK(uint uiTaskID)
    {
        TaskStruct taskStruct = ViSealedDB<TaskStruct>.Data(uiTaskID);
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(taskStruct.TaskReward.Value);
        // Pops the arena-reward child and fills the reward display with the task's reward and name
        // as a quest completion.
        PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(
            rewardStruct,
            taskStruct.Name,
            UIRewardShowViewComponent.TipType.QuestComplete,
			20);
    }

    public void CheckRequestQiYuInfo()
    {
        // Requests a QiYu task only when none is held and at least one QiYu point is available.
        if (Player.LocalPlayer.Property.QiYuID != 0 || Player.LocalPlayer.Property.QiYuPoint == 0)
        {
            return;
        }
        HayDebug.LogError("PlayerReqQiYuTask");
        PlayerCellInvoker.PlayerReqQiYuTask(Player.LocalPlayer);
    }
}
