/*
 * Level-up popup panel. AddReference binds its labels and containers, hides the continue label and
 * fills the view from the local player's current and previous level. Up to two feature entries are
 * shown in total, taken in ascending required-level order: features that unlock at exactly the new
 * level, then ones at higher levels. One of two sets of tweens is enabled, depending on whether
 * any entry was shown. Clicking the cover closes the window only after the continue label appears
 * 1.5 s later, and clicking an unlocked feature jumps to the system it names.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UITeamLevelUpWndComponent : BaseWinPanel
{
    private GameObject Shader;

    private GameObject AnchorCenter;

    private UILabel CurrentLevelLabel;
    private UILabel LevelUpLevelLabel;

    private UILabel CurrentTiLiLabel;
    private UILabel LevelUpTiLiLabel;

    private UILabel CurrentTiLiMaxLabel;
    private UILabel LevelUpTiLiMaxLabel;

    private UILabel CurrentHeroMaxLabel;
    private UILabel LevelUpHeroMaxLabel;

    private GameObject UnLockContainer1;
    private GameObject UnLockContainer2;

    private GameObject NextUnLockCon1;
    private GameObject NextUnLockCon2;

    private GameObject AoChao;


    /// <summary>
    /// 解锁的功能
    /// </summary>
    private GameObject UnLockBtn1;
    /// <summary>
    /// The unlock buttons are the same objects as UnLockContainer1 and UnLockContainer2, so a click
    /// anywhere on an unlocked entry counts.
    /// </summary>
    private GameObject UnLockBtn2;

    private UILabel GoOnLabel;

    private UIGrid grid;


    /// <summary>
    /// UI动效
    /// </summary>
    public UITweener LevelContainer1;
    public UITweener TiLiContainer1;
    public UITweener TiLiMaxContainer1;

    public UITweener LevelContainer2;
    public UITweener TiLiContainer2;
    public UITweener TiLiMaxContainer2;

    private LevelLimitStruct unLockFun1;
    private LevelLimitStruct unLockFun2;

    private LevelLimitStruct nextUnLockFun1;
    private LevelLimitStruct nextUnLockFun2;

    private int count = 0;
    /// <summary>
    /// count is shared by unlocked and next-unlock entries, so the total is at most two; for
    /// example, one unlocked entry leaves room for only one next-unlock entry.
    /// </summary>
    private int maxCount = 2; //组队升级最多显示解锁功能和下个解锁功能各一个

    public UITeamLevelUpWndComponent()
    {
    }

    public override void Show()
    {
        base.Show();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)SoundEnum.UISOUND_LVLUP], 150, 1f);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        this.AnchorCenter = base.transform.Find("AnchorCenter").gameObject;

        this.Shader = base.transform.Find("Cover/Background").gameObject;

        this.AoChao = base.transform.Find("AnchorCenter/Backg/P_UIAoCao/AoChao").gameObject;

        this.CurrentLevelLabel = base.transform.Find("AnchorCenter/LevelContainer/CurrentLabel").GetComponent<UILabel>();
        this.LevelUpLevelLabel = base.transform.Find("AnchorCenter/LevelContainer/LevelUpLabel").GetComponent<UILabel>();

        this.CurrentTiLiLabel = base.transform.Find("AnchorCenter/TiLiContainer/CurrentLabel").GetComponent<UILabel>();
        this.LevelUpTiLiLabel = base.transform.Find("AnchorCenter/TiLiContainer/LevelUpLabel").GetComponent<UILabel>();

        this.CurrentTiLiMaxLabel = base.transform.Find("AnchorCenter/TiLiMaxContainer/CurrentLabel").GetComponent<UILabel>();
        this.LevelUpTiLiMaxLabel = base.transform.Find("AnchorCenter/TiLiMaxContainer/LevelUpLabel").GetComponent<UILabel>();

        this.CurrentHeroMaxLabel = base.transform.Find("AnchorCenter/LevelHeroContainer/CurrentLabel").GetComponent<UILabel>();
        this.LevelUpHeroMaxLabel = base.transform.Find("AnchorCenter/LevelHeroContainer/LevelUpLabel").GetComponent<UILabel>();

        this.grid = base.transform.Find("AnchorCenter/Grid").GetComponent<UIGrid>();
        this.UnLockContainer1 = base.transform.Find("AnchorCenter/Grid/UnLockContainer1").gameObject;
        this.UnLockContainer2 = base.transform.Find("AnchorCenter/Grid/UnLockContainer2").gameObject;
        this.NextUnLockCon1 = base.transform.Find("AnchorCenter/Grid/NextUnLockCon1").gameObject;
        this.NextUnLockCon2 = base.transform.Find("AnchorCenter/Grid/NextUnLockCon2").gameObject;


        this.UnLockBtn1 = base.transform.Find("AnchorCenter/Grid/UnLockContainer1").gameObject;
        this.UnLockBtn2 = base.transform.Find("AnchorCenter/Grid/UnLockContainer2").gameObject;

        this.GoOnLabel = base.transform.Find("AnchorCenter/Backg/GoOnLabel").GetComponent<UILabel>();
        // Hidden until ShowCloseBtn runs; _BackBtnOnClick checks this label's active state to
        // block early closing.
        this.GoOnLabel.gameObject.SetActive(false);

        this.transform.localPosition = new Vector3(0, 0, -2000);

        this.initView();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // The cover background acts as the close button.
        UIEventListener.Get(Shader).onClick = _BackBtnOnClick;

        UIEventListener.Get(UnLockBtn1).onClick = _GoToBtn1OnClick;
        UIEventListener.Get(UnLockBtn2).onClick = _GoToBtn2OnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void initView()
    {
        int level = Player.LocalPlayer.Property.Level.Value;
        // The previous level's values are rebuilt from the level tables, because only the current
        // values are stored on the player.
        int n_iLastLevel = level - 1;
        
        LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data(level);
        LevelStruct lastLevelStruct = ViSealedDB<LevelStruct>.Data(n_iLastLevel);
        //等级信息
        this.CurrentLevelLabel.text = n_iLastLevel.ToString();
        this.LevelUpLevelLabel.text = level.ToString();

        //体力
        this.CurrentTiLiLabel.text = (Player.LocalPlayer.Property.Tili.Value - lastLevelStruct.AddStrength).ToString();
        this.LevelUpTiLiLabel.text = Player.LocalPlayer.Property.Tili.Value.ToString() ;
        //体力上限
        this.CurrentTiLiMaxLabel.text = lastLevelStruct.StrengthMax.ToString();
        this.LevelUpTiLiMaxLabel.text = levelStruct.StrengthMax.ToString();
        //武将上限
        this.CurrentHeroMaxLabel.text = n_iLastLevel.ToString();
        this.LevelUpHeroMaxLabel.text = level.ToString();

        List<LevelLimitStruct> datas = AllWndInstance.Instance.TeamLevelUpWndInstance.LevelFunlist();
        for (int i = 0; i < datas.Count; i++)
        {
            LevelLimitStruct data = datas[i];
            if (count >= maxCount)
                break;
            // Rows with a nonzero IsShowLimit are never listed.
            if (data.IsShowLimit != 0)
            {
                continue;
            }
            // The list is sorted ascending, so next-unlock entries are the lowest levels above the
            // current one. At level 10 with visible needs 10, 12, 15: unlock 1 gets 10, next 1
            // gets 12, and count reaches 2 before 15.
            if (data.iNeedLevel == level) 
            {
                if (unLockFun1 == null)
                {
                    unLockFun1 = data;
                    SetContainer(UnLockContainer1, unLockFun1, true);
                }
                else 
                {
                    unLockFun2 = data;
                    SetContainer(UnLockContainer2, unLockFun2, true);
                }
                count++;
            }
            else if (data.iNeedLevel > level)
            {
                if (nextUnLockFun1 == null)
                {
                    nextUnLockFun1 = data;
                    SetContainer(NextUnLockCon1, nextUnLockFun1);
                }
                else
                {
                    nextUnLockFun2 = data;
                    SetContainer(NextUnLockCon2, nextUnLockFun2);
                }
                count++;
            }
        }

        // Only one of the two tween sets plays: set 2 when nothing is listed, set 1 otherwise.
        if (count == 0) //一个解锁或下个解锁也没有就直接显示箭头、继续战斗按钮
        {
            this.LevelContainer1.enabled = false;
            this.TiLiContainer1.enabled = false;
            this.TiLiMaxContainer1.enabled = false;
            this.LevelContainer2.enabled = true;
            this.TiLiContainer2.enabled = true;
            this.TiLiMaxContainer2.enabled = true;
           
        }
        else
        {
            this.LevelContainer1.enabled = true;
            this.TiLiContainer1.enabled = true;
            this.TiLiMaxContainer1.enabled = true;
            this.LevelContainer2.enabled = false;
            this.TiLiContainer2.enabled = false;
            this.TiLiMaxContainer2.enabled = false;
        }

        // Layout runs after the containers have been activated, so only the shown entries are
        // placed in the grid.
        this.grid.repositionNow = true;
        this.grid.Reposition();

        Invoke("ShowCloseBtn", 1.5f);

    }

    /// <summary>
    /// Fills the name, description and icon of a container and activates it. Only next-unlock
    /// entries (unLockObj false) also set OpenLvLabel to the required level followed by the
    /// OPEN_LEVEL text; a null struct leaves the container untouched.
    /// </summary>
    private void SetContainer(GameObject go, LevelLimitStruct levelLimitStruct, bool unLockObj = false)
    {
        if (levelLimitStruct == null)
            return;
        UILabel name = go.transform.Find("NameLabel").GetComponent<UILabel>();
        UILabel desc = go.transform.Find("DescLabel").GetComponent<UILabel>();
        UISprite icon = go.transform.Find("Icon").GetComponent<UISprite>();

        name.text = levelLimitStruct.Name;
        desc.text = levelLimitStruct.strDescribe;
        icon.spriteName = levelLimitStruct.strIconName;
        if (!unLockObj)
        {
            UILabel posLv = go.transform.Find("OpenLvLabel").GetComponent<UILabel>();
            posLv.text = levelLimitStruct.iNeedLevel.ToString() + ViSealedDB<UITextStruct>.Data((uint)UITEXT_DEFINE.OPEN_LEVEL).Name;
        }
        go.SetActive(true);
    }

    private void ShowCloseBtn()
    {
        this.GoOnLabel.gameObject.SetActive(true);
    }

    private void _BackBtnOnClick(GameObject go)
    {
        // Clicks before the continue label appears are ignored.
        if(!GoOnLabel.gameObject.activeSelf)
            return;

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TEAM_LEVEL_UP);
        TimeLimitRechargeManger.Instance.ShowPanelAfterInTeamLevelUpWnd();
    }

    private void _GoToBtn1OnClick(GameObject go)
    {
        this._JumpToSpace(unLockFun1.strDirection);
    }
    private void _GoToBtn2OnClick(GameObject go)
    {
        this._JumpToSpace(unLockFun2.strDirection);
    }
    /// <summary>
    /// Clears the chapter record and destroys this window before jumping. An empty direction
    /// string, or one that parses to 0 or less, jumps nowhere.
    /// </summary>
    private void _JumpToSpace(string goWndstr)
    {
        AllWndInstance.Instance.LevelChapterWndInstance.ClearChapterRecord();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TEAM_LEVEL_UP);
        int gowndid = 0;
        if(goWndstr != string.Empty)
            gowndid = Convert.ToInt32(goWndstr);

        if (gowndid > 0)
        {
            // In the big space or the JiangHu space the jump starts from that space's main window.
            // Anywhere else the direction string goes into BackToWnd and scene 1 is requested, so
            // the jump can happen after the scene change.
            if (GameWorld.Instance.IsInBigSpace())
            {
                AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(gowndid, AllWndInstance.Instance.MainWndInstance, true);
            }
            else if (GameWorld.Instance.IsJiangHuSpace())
            {
                AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem(gowndid, AllWndInstance.Instance.JiangHuLobbyMainWndInstance, true);
            }
            else
            {
                AllWndInstance.Instance.TeamLevelUpWndInstance.BackToWnd = goWndstr;
                uint sceneID = 1;
                PlayerCellInvoker.GotoSpace(Player.LocalPlayer, sceneID);
            }
        }
    }
}
