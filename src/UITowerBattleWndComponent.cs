/*
 * Drives the battle HUD for tower floors. switchBattleWndMode stores the mode and rebuilds the
 * view: a progress label, one icon per entry of BattleFormationManager's tower buff dictionary,
 * and the task panel. In fighting mode it also starts a per-second countdown that reports elapsed
 * seconds to TowerBattleTaskManager while in tower space. playTowerTaskSettle runs a reward popup
 * whose star copy flies to the top-right asset area; starOnComplete then adds the result window's
 * reward stars to the star label and fires the settle-over level event. AddReference must run
 * before any mode switch, and the task forwarders at the end need initView to have created
 * taskComponent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Game;

public class UITowerBattleWndComponent : BaseWinPanel
{
    // Property
    private BattleWndModeEnum battleMode;
    /// <summary>
    /// Seconds left on the countdown; set to battleFightTime on entering fighting mode and lowered
    /// by one each tick of CountDownFightTime.
    /// </summary>
    private int battleTime;

    private GameObject BuffTipPanel;
    private GameObject BuffPrefab;
    private UIGrid BuffGrid;
    private UILabel ProgressLabel;
    private GameObject TimeContainer;
    private UILabel CountDownLabel;
    private GameObject TaskGameObject;
    private GameObject TaskRewardContainer;
    private UILabel StarLabel;
    private UILabel ScoreLabel;
    private GameObject AssetEffectStar;

    /// <summary>
    /// Found or attached on TaskGameObject in initView; null until the first mode switch.
    /// </summary>
    private UITowerBattleTaskItemComponent taskComponent;
    /// <summary>
    /// Full length of the fight in seconds: the floor's LimitTime, read whenever the fighting mode
    /// is entered.
    /// </summary>
    private int battleFightTime;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Caches children by fixed hierarchy paths; a renamed or missing child makes Find return null,
    /// and the following .gameObject or GetComponent call throws.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        this.BuffPrefab = transform.Find("AnchorTopRight/Container/BuffPrefab").gameObject;
        this.BuffGrid = transform.Find("AnchorTopRight/Container/BuffGrid").GetComponent<UIGrid>();
        this.BuffTipPanel = transform.Find("AnchorTopRight/Container/BuffTipPanel").gameObject;
        this.ProgressLabel = transform.Find("AnchorBottomLeft/Container/ProgressLabel").GetComponent<UILabel>();
        this.TimeContainer = transform.Find("AnchorTopRight/Container/TimeContainer").gameObject;
        this.CountDownLabel = transform.Find("AnchorTopRight/Container/TimeContainer/Label").GetComponent<UILabel>();
        this.StarLabel = transform.Find("AnchorTopRight/Container/AssetContainer/StarLabel").GetComponent<UILabel>();
        this.ScoreLabel = transform.Find("AnchorTopRight/Container/AssetContainer/ScoreLabel").GetComponent<UILabel>();
        this.AssetEffectStar = transform.Find("AnchorTopRight/Container/AssetContainer/shilian_star").gameObject;
        this.TaskGameObject = transform.Find("AnchorBottomLeft/Container/Task").gameObject;
        this.TaskRewardContainer = transform.Find("AnchorCenter/TaskRewardContainer").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    // 通用操作
    private void initView()
    {
        anchorTopRightObj.SetActive(true);
        anchorBottomRightObj.SetActive(true);

        anchorTopLeftObj.SetActive(true);
        anchorBottomLeftObj.SetActive(true);

        // 进度
        this.ProgressLabel.text = ViSealedDB<UITextStruct>.Data(0x19D70).Name + Assets.Script.Game.BattleFormationManager.Instance.LastEnemyIndex() + "/" + AllWndInstance.Instance.TowerEntranceWndInstance.TowerTotalFloor() + ")";

        // BUff列表
        int childCount = BuffGrid.transform.childCount;
        // Removes icons left from an earlier call, so repeated mode switches rebuild the grid
        // instead of stacking duplicates.
        for (int i = BuffGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject temp = BuffGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(temp);
        }
        // One icon per dictionary entry; an empty dictionary leaves the grid empty.
        Dictionary<uint, CraftHaveBuffer> buffDic = Assets.Script.Game.BattleFormationManager.Instance.TowerBuffDic();
        foreach (KeyValuePair<uint, CraftHaveBuffer> item in buffDic)
        {
            GameObject go = NGUITools.AddChild(BuffGrid.gameObject, BuffPrefab);
            go.SetActive(true);

            UITowerBattleBuffItemComponent script = go.GetComponent<UITowerBattleBuffItemComponent>();
            // init, which hands over the shared tip panel, runs only when the component had to be
            // added to the clone.
            if (script == null)
            {
                script = go.AddComponent<UITowerBattleBuffItemComponent>();
                script.init(BuffTipPanel);
            }
            script.SetData(item.Value);
        }
        // New children are not laid out until the grid repositions.
        this.BuffGrid.repositionNow = true;
        this.BuffGrid.Reposition();

        // 任务进度
        this.taskComponent = TaskGameObject.GetComponent<UITowerBattleTaskItemComponent>();
        // Same find-or-add pattern as the buff icons; init runs only on the first add.
        if (this.taskComponent == null)
        {
            taskComponent = TaskGameObject.AddComponent<UITowerBattleTaskItemComponent>();
            taskComponent.init();
        }

        // CountDown
        if (this.battleMode == BattleWndModeEnum.BATTLE_TOWER_FIGHTING)
        {
            // The time limit comes from the CraftSpace row keyed by the current enemy index, and
            // the countdown restarts from it. Example: LimitTime 90 shows 90 seconds, then 89 with
            // 1 elapsed reported.
            this.TimeContainer.SetActive(true);
            this.battleFightTime = ViSealedDB<CraftSpace>.Data(Assets.Script.Game.BattleFormationManager.Instance.LastEnemyIndex()).LimitTime;
            this.battleTime = this.battleFightTime;
            StartCoroutine(this.CountDownFightTime());

            taskComponent.gameObject.SetActive(true);
        }
        else
        {
            // Outside fighting mode the timer and task panel stay hidden.
            this.TimeContainer.SetActive(false);

            taskComponent.gameObject.SetActive(false);
        }
    }

    #region TweenEffect
    /// <summary>
    /// Public entry point: sets the mode before initView, which reads it. With PlayTweenEffect, the
    /// top-right container starts 100 units right and the bottom-left one 200 units left, then both
    /// ease back to their layout positions over delay seconds.
    /// </summary>
    public void switchBattleWndMode(BattleWndModeEnum mode, bool PlayTweenEffect)
    {
        this.battleMode = mode;
        this.initView();

        float delay = 0.5f;
        if (PlayTweenEffect)
        {
            // top right
            GameObject topRightContainer = this.anchorTopRightObj.transform.Find("Container").gameObject;
            // The current local position is captured as the tween target, so the slide ends where
            // the layout placed the container.
            Vector3 oldPosition = topRightContainer.transform.localPosition;
            topRightContainer.transform.localPosition = oldPosition + new Vector3(100, 0, 0);
            iTween.MoveTo(topRightContainer, iTween.Hash("position", oldPosition, "time", delay, "easetype", iTween.EaseType.easeInCubic, "islocal", true));

            // bottom left
            GameObject bottomLeftContainer = this.anchorBottomLeftObj.transform.Find("Container").gameObject;
            Vector3 oldBLPosition = bottomLeftContainer.transform.localPosition;
            bottomLeftContainer.transform.localPosition = oldBLPosition + new Vector3(-200, 0, 0);
            iTween.MoveTo(bottomLeftContainer, iTween.Hash("position", oldBLPosition, "time", delay, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        }
    }

    /// <summary>
    /// Traced with battleTime 3: shows 3, then after 1s 2 (reports 1), after 1s 1 (reports 2); the
    /// loop ends at 1, and the container hides one second later. A limit of 1 or less never ticks.
    /// </summary>
    private IEnumerator CountDownFightTime()
    {
        this.CountDownLabel.text = CommonTimerText.GetMinitAndSecod(this.battleTime);
        while (this.battleTime > 1)
        {
            yield return new WaitForSeconds(1f);

            this.battleTime--;
            // 发送信息
            if (GameWorld.Instance.IsTowerSpace())
            {
                // Elapsed time is the full limit minus what remains.
                TowerBattleTaskManager.Instance.updateBattleTime(this.battleFightTime - this.battleTime);
            }

            this.CountDownLabel.text = CommonTimerText.GetMinitAndSecod(this.battleTime);
        }
        // 倒计时时间到后延迟1s隐藏自己,防止在0结束与消息返回的时间点，错过消息的处理
        yield return new WaitForSeconds(1f);
        TimeContainer.SetActive(false);

        yield return null;
    }

    /// <summary>
    /// The star count and description are read once here and passed in, so the popup shows the
    /// values from the moment of the call.
    /// </summary>
    public void playTowerTaskSettle()
    {
        int count = TowerBattleTaskManager.Instance.rewardStarCount;
        string taskDescStr = TowerBattleTaskManager.Instance.TaskDesc();
        StartCoroutine(TowerTaskSettleEnumerator(count, taskDescStr));
    }

    /// <summary>
    /// Timeline: the container appears at scale zero, grows to full size from 0.1s over 0.2s, the
    /// star copy is made at 0.3s and flies from 0.8s to 1.3s, and the container hides at 1.3s.
    /// </summary>
    private IEnumerator TowerTaskSettleEnumerator(int rewardTask, string taskDesc)
    {
        TaskRewardContainer.SetActive(true);
        TaskRewardContainer.transform.localScale = Vector3.zero;

        UILabel NameLabel = TaskRewardContainer.transform.Find("NameLabel").GetComponent<UILabel>();
        // This local shadows the StarLabel field; it is the popup's own label, while
        // starOnComplete updates the top-right field.
        UILabel StarLabel = TaskRewardContainer.transform.Find("StarLabel").GetComponent<UILabel>();
        NameLabel.text = taskDesc;
        StarLabel.text = string.Format("X{0}", rewardTask);

        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(TaskRewardContainer, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeInCirc, "islocal", true));

        // 星星特效
        yield return new WaitForSeconds(0.2f);
        GameObject starIcon = TaskRewardContainer.transform.Find("Icon").gameObject;
        GameObject effectStar = Instantiate(starIcon) as GameObject;
        effectStar.transform.parent = TaskRewardContainer.transform;
        effectStar.transform.localPosition = starIcon.transform.localPosition;
        effectStar.transform.localScale = new Vector3(1f, 1f, 1f);

        // When the move ends, iTween calls starOnComplete on this gameObject with the clone as its
        // argument.
        iTween.MoveTo(effectStar, iTween.Hash("position", new Vector3(356, 360, 0f), "delay", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncompletetarget", this.gameObject, "oncomplete", "starOnComplete", "oncompleteparams", effectStar));

        yield return new WaitForSeconds(1f);
        TaskRewardContainer.SetActive(false);

        yield return null;
    }

    /// <summary>
    /// The top-right label must hold plain integer text, or Int32.Parse throws. The added amount
    /// comes from the battle result window, not from the count shown in the popup.
    /// </summary>
    private void starOnComplete(GameObject Icon)
    {
        StarLabel.text = (Int32.Parse(StarLabel.text) + AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.ConditonRewardStar).ToString();
        NGUITools.Destroy(Icon);

        // Deactivating and reactivating the effect object runs its enable logic again.
        AssetEffectStar.SetActive(false);
        AssetEffectStar.SetActive(true);

        // Tells the level state machine that settlement display has finished.
        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerBattleSettleOver);
    }
    #endregion

    /// <summary>
    /// These forwarders need initView to have set taskComponent, or they throw.
    /// </summary>
    public void CmpTask(bool rewardStar)
    {
        taskComponent.CmpTask(rewardStar);
    }

    public void updateTaskView(ConditionStruct conditionStruct, int count)
    {
        taskComponent.updateTaskView(conditionStruct, count);
    }

    public void initTaskView()
    {
        taskComponent.initTaskView();
    }
}
