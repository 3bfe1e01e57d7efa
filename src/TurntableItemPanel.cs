/*
 * Animates a selection highlight that steps around a ring of position widgets, slows down over
 * time, and stops on a target slot. After a half-second delay it asks the turntable window to show
 * the reward and to re-enable its button. Status(target) resets the timers and starts the run.
 * Update adds frame time to TotalTime and StartTime and picks the step interval from the time
 * thresholds. RunningEffect then advances one slot each time StartTime reaches that interval.
 * Separately, while DoCheckUnLock is set, Update closes the waiting-response window once
 * UnlockBtnClickTime seconds have passed.
 */
using UnityEngine;
using System.Collections;

public class TurntableItemPanel : MonoBehaviour
{
    [Header("转盘一次，所转的圈数")]
    public int CircleNum;

    public UISprite SelectedIcon;
    public ParticleSystem SelectedIconEffect;
    /// <summary>
    /// Count and Speed drive only LegacyRunningFunction. Index is the slot now highlighted and
    /// wraps to 0 after the last entry of Positions.
    /// </summary>
    public int Count, Index, Speed;
    public int TargetIndex;
    public UIWidget[] Positions;

    public bool DoRunning;
    [Header("总时间")]
    public float TotalTime;

    /// <summary>
    /// Seconds since DoCheckUnLock was raised; set back to 0 when the timeout fires.
    /// </summary>
    float unlockStarTime;
    public bool DoCheckUnLock = false;
    public float UnlockBtnClickTime = 5f;

    /// <summary>
    /// Seconds since the last step; RunningEffect steps and zeroes it once it reaches SpacingTime.
    /// </summary>
    [Header("初始时间")]
    public float StartTime;
    [Header("间隔时间")]
    public float SpacingTime = 0.2f;

    [Header("变一档时间")]
    public float FirstTime = 0.5f;
    [Header("一档间隔")]
    public float FST = 0.1f;
    
    [Header("变二档时间")]
    public float SecondTime = 1f;
    [Header("二档间隔")]
    public float SST = 0.01f;

    [Header("变三档时间")]
    public float ThirdTime = 3f;
    [Header("三档间隔")]
    public float TST = 0.1f;

    [Header("变四档时间")]
    public float FourthTime = 3.5f;
    [Header("四档间隔")]
    public float ForST = 0.3f;

    [Header("变五档时间")]
    public float FrifthTime = 4f;
    [Header("五档间隔")]
    public float FriST = 0.5f;

    [Header("急减速的时间")]
    public float brakesTime = 4f;

    void Start()
    {
        // The highlight stays hidden until Status starts a spin.
        DoRunning = false;
        HideSelected();
    }

    /// <summary>
    /// 目标索引跳转
    /// </summary>
    /// <param name="targetIndex"></param>
    public void Status(int targetIndex)
    {
        // Index is not reset here, so each spin starts from the slot where the previous one
        // stopped, and MoveIndexPos redraws the highlight there first.
        CircleNum = 0;
        TotalTime = 0f;

        Count = 0;
        Speed = 4;
        TargetIndex = targetIndex;
        MoveIndexPos();

        DoRunning = true;
        ActiveSelected();
    }

    void Update()
    {
        if (DoRunning)
        {
            TotalTime += Time.deltaTime;
            StartTime += Time.deltaTime;
            // The checks run in rising order, so the last threshold passed wins. With the defaults
            // the interval is 0.2 until 0.5s, then 0.1, 0.01 from 1s, 0.1 from 3s, 0.3 from 3.5s
            // and 0.5 from 4s.
            if (TotalTime >= FirstTime)
            {
                SpacingTime = FST;
            }
            if (TotalTime >= SecondTime)
            {
                SpacingTime = SST;
            }
            if (TotalTime >= ThirdTime)
            {
                SpacingTime = TST;
            }
            if (TotalTime >= FourthTime)
            {
                SpacingTime = ForST;
            }
            if (TotalTime >= FrifthTime)
            {
                SpacingTime = FriST;
            }
            RunningEffect();
        }
        if (DoCheckUnLock)
        {
            unlockStarTime += Time.deltaTime;
            if (unlockStarTime >= UnlockBtnClickTime)
            {
                // The window closed here is the one RequestTurntableDrawReward opens just before
                // it raises DoCheckUnLock. This timeout closes it even if no reply has arrived.
                unlockStarTime = 0f;
                UIWaitingResponseWnd.CloseResponseWnd();
                DoCheckUnLock = false;
            }
        }
    }

    /// <summary>
    /// 原先的转盘效果
    /// </summary>
    void LegacyRunningFunction()
    {
        // Steps once every Speed frames. While Speed is below 16 it grows by 4 on every 24th frame
        // (4, 8, 12, 16), and only after that may the run stop on TargetIndex.
        Count++;
        if (Count % Speed == 0)
        {
            Index = Index >= Positions.Length - 1 ? 0 : Index + 1;
            MoveIndexPos();

            if (Speed < 16)
            {
                if (Count % 24 == 0)
                {
                    Speed += 4;
                }
            }
            else
            {
                if (Index == TargetIndex)
                {
                    DoRunning = false;
                }
            }
        }
    }

    /// <summary>
    /// 转盘特效
    /// </summary>
    void RunningEffect()
    {
        if (this.StartTime >= this.SpacingTime)
        {
            MoveNextIndexPos();
            StartTime = 0f;
        }
        //急减速
        if (TotalTime >= brakesTime)
        {
            if (Index == TargetIndex)
            {
                // Clearing DoRunning first stops Update from stepping during the coroutine's
                // half-second wait.
                DoRunning = false;
                StartCoroutine(delayShowTurnRunningReward());
            }
        }
    }
    IEnumerator delayShowTurnRunningReward()
    {
        yield return new WaitForSeconds(0.5f);
        //显示奖励
        AllWndInstance.Instance.ActivityTurnTableWndInstance.ShowTurnRunningReward();

        //按钮可点击
        AllWndInstance.Instance.ActivityTurnTableWndInstance.TurntableBtnCanClick();
    }

    /// <summary>
    /// 间的位置移动
    /// </summary>
    void MoveNextIndexPos()
    {
        // Wraps from the last entry of Positions back to 0 before moving the highlight.
        Index = Index >= Positions.Length - 1 ? 0 : Index + 1;
        MoveIndexPos();
        if (Index == Positions.Length)
        {
            CircleNum ++;
        }
    }

    void MoveIndexPos()
    {
        //滚动一个item的音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[34], 150, 1f);
        // Only x and y of the slot widget's world position are copied; z is forced to 0.
        float x = Positions[this.Index].transform.position.x;
        float y = Positions[this.Index].transform.position.y;

        SelectedIcon.transform.position = new Vector3(x, y, 0);
    }

    void ActiveSelected()
    {
        SelectedIcon.gameObject.SetActive(true);
        // The effect is set to loop and started each time a spin begins.
        SelectedIconEffect.loop = true;
        SelectedIconEffect.Play();
        SelectedIconEffect.GetComponent<UIRenderQueue>().renderQueue = 3004;
    }

    void HideSelected()
    {
        SelectedIcon.gameObject.SetActive(false);
    }
}
