/*
 * HUD for a faction copy battle: it fills up to three task rows with condition text, toggles the
 * container with a tween, and writes either the player's score or the remaining gap to the
 * progress label. The space type, copied from the copy window in AddReference, decides which
 * format text is used and which of the two gap checks does any work. When the kill or damage gap
 * reaches zero, the battle ends: the main level controller is disabled, AI is paused and the level
 * is settled as a win.
 */
using UnityEngine;

/// <summary>
/// copy战斗信息界面HUD
/// </summary>
public class UIUnionCopyFightWndComponent : BaseWinPanel
{
    #region 变量
    public UILabel achieveProgressLb;//阵营贡献度
    /// <summary>
    /// True means the next button click plays the tween forward; each click flips it.
    /// </summary>
    public bool TweenToggle = true;
    private GameObject hideBntObj;
    private TweenPosition tweenPos;
    /// <summary>
    /// Fixed at three rows; AddReference fills any unassigned slot from the children Task0, Task1
    /// and Task2.
    /// </summary>
    public GameObject[] TaskList = new GameObject[3];//副本内，三种需求的item界面
    /// <summary>
    /// Read once in AddReference; SetCurrCompletedValue reads the type fresh from the copy window
    /// instead.
    /// </summary>
    public FactionFightSpaceType GetFactionFightSpaceType;
    #endregion
    #region  基本方法 

    public void SetConditionReachPos(Vector3 thePosReference)
    {

    }
    public void AllCondtionLbHandle(string[] conditionStrArry)
    {
        // Every row is hidden first, so when there are more conditions than rows, no row is shown.
        this.HideAllTask();
        if (TaskList.Length >= conditionStrArry.Length)
        {
            for (int i = 0; i < conditionStrArry.Length; ++i)
            {
                TaskList[i].SetActive(true);
                TaskList[i].transform.Find("NameLabel").GetComponent<UILabel>().text = conditionStrArry[i];
            }
            // The last shown row gets its background, and the progress label is placed 50 units
            // below it: with two conditions, Task1's background shows and the label sits at
            // Task1.y minus 50.
            GameObject firstGO = TaskList[conditionStrArry.Length - 1];
            firstGO.transform.Find("bg").gameObject.SetActive(true);
            achieveProgressLb.transform.localPosition = new Vector3(achieveProgressLb.transform.localPosition.x, firstGO.transform.localPosition.y - 50, achieveProgressLb.transform.localPosition.z);
        }
    }
    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();

    }
    private void HideAllTask()
    {
        for (int i = 0; i < this.TaskList.Length; ++i)
        {
            TaskList[i].SetActive(false);
        }
    }
    #endregion
    #region UILogic
    public override void AddReference()
    {
        base.AddReference();
        if (achieveProgressLb == null)
        {
            achieveProgressLb = transform.Find("AnchorTopRight/StarBattleContainer/bg/NameLabel").GetComponent<UILabel>();//阵营贡献度
        }
        hideBntObj = transform.Find("AnchorTopRight/StarBattleContainer/DownBtn").gameObject;
        tweenPos = transform.Find("AnchorTopRight/StarBattleContainer/bg").GetComponent<TweenPosition>();

        GameObject firstGO = TaskList[0];
        GameObject secondGO = TaskList[1];
        GameObject thirdGO = TaskList[2];
        if (firstGO == null)
        {
            firstGO = transform.Find("AnchorTopRight/StarBattleContainer/bg/Task0").gameObject;
            TaskList[0] = firstGO;
        }
        if (secondGO == null)
        {
            secondGO = transform.Find("AnchorTopRight/StarBattleContainer/bg/Task1").gameObject;
            TaskList[1] = secondGO;
        }
        if (thirdGO == null)
        {
            thirdGO = transform.Find("AnchorTopRight/StarBattleContainer/bg/Task2").gameObject;
            TaskList[2] = thirdGO;
        }


        // Anchors the "AnchorTop" child to the top edge.
        _SetAnchorBase(transform.Find("AnchorTop").gameObject, UIAnchor.Side.Top);
        GetFactionFightSpaceType = AllWndInstance.Instance.UIUnionCopyWndInstance.GetFactionFightSpaceType;
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        // 切换
        UIEventListener.Get(hideBntObj).onClick = (go) =>
        {
            if (this.TweenToggle)
            {
                this.tweenPos.PlayForward();
                this.TweenToggle = false;
                this.hideBntObj.transform.Rotate(new Vector3(0, 0, 180));
            }
            else
            {
                this.tweenPos.PlayReverse();
                this.TweenToggle = true;
                this.hideBntObj.transform.Rotate(new Vector3(0, 0, -180));
            }
        };
        // Both gap checks run once the listeners are in place; each acts only for its own space
        // type.
        KillMonsterNumberShowInSpaceProgress();
        DamageShowInDamageCaculate();
    }
    public void SetCurrCompletedValue(int playerScore)
    {
        FactionFightSpaceType getType = AllWndInstance.Instance.UIUnionCopyWndInstance.GetFactionFightSpaceType;
        string STTT = string.Empty;
        // Each known space type has its own format text with the score as argument; unknown types
        // show the bare number.
        switch (getType)
        {
            case FactionFightSpaceType.FACTION_COPY_DAMAGE_SPACE://伤害值空间
                STTT = string.Format(_GetTextName(51515), playerScore);
                break;
            case FactionFightSpaceType.FACTION_COPY_KILL_MONSTER_NUMBER_SPACE:
                STTT = string.Format(_GetTextName(51516), playerScore);
                break;
            case FactionFightSpaceType.FACTION_COPY_ESCAPE_THUNDER_SPACE:
                STTT = string.Format(_GetTextName(51517), playerScore);
                break;
            case FactionFightSpaceType.FACTION_COPY_OPEN_REWARDBOX_SPACE:
                STTT = string.Format(_GetTextName(51518), playerScore);
                break;
            default:
                STTT = playerScore.ToString();
                break;
        }
        achieveProgressLb.text = STTT;
    }
    private void LateUpdate()
    {
    }
    /// <summary>
    /// 打鸡空间进度条提示数量，变化
    /// </summary>
    public void KillMonsterNumberShowInSpaceProgress()
    {
        if (this.GetFactionFightSpaceType == FactionFightSpaceType.FACTION_COPY_KILL_MONSTER_NUMBER_SPACE)
        {
            // Remaining kills = total - already completed - enemies dead this level, clamped at 0:
            // total 50, completed 20, dead 30 gives 0, which ends the battle.
            long theKillMonsterGap = AllWndInstance.Instance.UIUnionCopyWndInstance.GetTheCurrSpaceProperty.TotalValue - AllWndInstance.Instance.UIUnionCopyWndInstance.GetTheCurrSpaceProperty.NowComplete - LevelConditionManager.EnemyDeadCount;
            theKillMonsterGap = theKillMonsterGap < 0 ? 0 : theKillMonsterGap;
            achieveProgressLb.text = string.Format(_GetTextName(51515), theKillMonsterGap);
            if (theKillMonsterGap <= 0)
            {
                this.EndBattleFinish();
                LevelConditionManager.SettleLevel(true);
            }
        }
    }
    /// <summary>
    /// Disables the main level controller object when one exists, then pauses the world AI.
    /// </summary>
    private void EndBattleFinish()
    {
        if (LevelMainLogicModule.MainController)
        {
            LevelMainLogicModule.MainController.gameObject.SetActive(false);
        }
        GameWorld.Instance.PauseAI();
    }
    public void DamageShowInDamageCaculate()
    {
        if (this.GetFactionFightSpaceType == FactionFightSpaceType.FACTION_COPY_DAMAGE_SPACE)
        {
            // Remaining damage = total - already completed - the copy window's completed value,
            // clamped at 0; a gap of 0 ends the battle the same way as the kill check.
            int theDamageValueGap = AllWndInstance.Instance.UIUnionCopyWndInstance.GetTheCurrSpaceProperty.TotalValue
            - AllWndInstance.Instance.UIUnionCopyWndInstance.GetTheCurrSpaceProperty.NowComplete
            - AllWndInstance.Instance.UIUnionCopyWndInstance.theFactionSpaceCompletedValue;
            theDamageValueGap = theDamageValueGap < 0 ? 0 : theDamageValueGap;
            achieveProgressLb.text = string.Format(_GetTextName(51516), theDamageValueGap);
            if (theDamageValueGap <= 0)
            {
                this.EndBattleFinish();
                LevelConditionManager.SettleLevel(true);
            }
        }
    }
    #endregion
}
