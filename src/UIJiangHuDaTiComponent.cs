/*
 * Runs a timed quiz round: StartDati picks a random set of distinct questions matching the quiz ID
 * and shows them one at a time on four answer cards. Each question ends either when a card is
 * clicked (OnClickCard, then CheckAnswer) or when the countdown in Update reaches zero. Both paths
 * go through TryMovingToNextQuestion, which schedules the next question or FinishDaTi. FinishDaTi
 * sends the score to the server and schedules a local result view three seconds later. The
 * server's reply (OnResponePlayerDaTiResult) shows the real result only if no result view is up
 * yet. The shared flags CountingDown, Paused and Finished decide which of these steps may still
 * run.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIJiangHuDaTiComponent : BaseWinPanel
{
    /// <summary>
    /// Options 1..CARDNUM map to AnswerCards indices 0..CARDNUM-1, so the serialized AnswerCards
    /// array needs at least this many entries.
    /// </summary>
    const int CARDNUM = 4;    // 这么多的答案卡数
    /// <summary>
    /// First UI text entry for the per-question header; question index i uses entry
    /// HeaderTextIdxStart + i.
    /// </summary>
    const int HeaderTextIdxStart = 1560;

    [Header("问答面板")]
    [SerializeField]
    private GameObject WenDaPanel;

    [Header("结算面板")]
    [SerializeField]
    private GameObject ResultPanel;

    [Header("问题")]
    [SerializeField]
    private UILabel Question;

    [Header("答案卡列表")]
    [SerializeField]
    private AnswerCard[] AnswerCards;

    [Header("剩余时间")]
    [SerializeField]
    private UILabel LeftTimeLabel;

    [Header("准确率")]
    [SerializeField]
    private UILabel AccuracyLabel;

    [Header("文曲星进度")]
    [SerializeField]
    private GameObject WQXProgress;

    [Header("文曲星进度")]
    [SerializeField]
    private UILabel WQXProgressLabel;

    [Header("结算准确率")]
    [SerializeField]
    private UILabel RealCorrectLabel;

    [Header("奖励按钮")]
    [SerializeField]
    private GameObject ShowRewardsButton;

    [Header("确定按钮")]
    [SerializeField]
    private GameObject ConfirmButton;

    // 逻辑相关
    private DaTiStruct datiData;
    private List<QuestionStruct> listQuestions;
    /// <summary>
    /// Starts at -1 so the first StartNextQuestion pre-increment lands on 0.
    /// </summary>
    private int currQuestionIdx = -1;
    /// <summary>
    /// Zero-based card index of the correct option after shuffling; set to -1 only if the right
    /// text is not found again.
    /// </summary>
    private int expectedAnswer = 1;     // 期望答案的下标
    private bool checkedAnswer = false;
    private int CorrectCount = 0;
    /// <summary>
    /// Seconds left for the current question, kept within 0..QuestionTime by Update.
    /// </summary>
    private float LeftTimer = 0f;
    /// <summary>
    /// True only while a question is open; clearing it stops the countdown and blocks further card
    /// clicks.
    /// </summary>
    private bool CountingDown = false;
    /// <summary>
    /// Set while the interrupt alert is open; it freezes the countdown and holds back the delayed
    /// next question.
    /// </summary>
    private bool Paused = false;
    /// <summary>
    /// Guards the pending next-question coroutine so it does nothing once the round has ended,
    /// including an early end from the interrupt alert.
    /// </summary>
    private bool Finished = false;      // 已经完成了答题

    /// <summary>
    /// Rewards from the server reply, kept until ShowRewards displays them.
    /// </summary>
    private List<RewardItems> listRewardCached;

    /// <summary>
    /// With fake=true the result panel shows only the confirm button, hiding the progress and
    /// rewards button that need server data.
    /// </summary>
    private void ToggleWenDa(bool showWenDa, bool fake = false)
    {
        WenDaPanel.SetActive(showWenDa);
        ResultPanel.SetActive(!showWenDa);
        if (!showWenDa)
        {
            WQXProgress.SetActive(!fake);
            ShowRewardsButton.SetActive(!fake);
            ConfirmButton.SetActive(fake);
        }
    }

    /// <summary>
    /// Returns false when the pool has fewer questions than QuestionNum. The quiz panel and labels
    /// are still reset in that case, and listQuestions is left null, so StartNextQuestion refuses
    /// to run.
    /// </summary>
    public bool StartDati(DaTiStruct data)
    {
        this.datiData = data;
        // Pool of candidate questions: all question rows whose Type equals this quiz's ID.
        List<QuestionStruct> list = ViSealedDB<QuestionStruct>.Datas.FindAll(question => question.Type == datiData.ID);

        currQuestionIdx = -1;
        listQuestions = null;

        ToggleWenDa(showWenDa: true);

        LeftTimeLabel.text = datiData.QuestionTime.ToString();
        AccuracyLabel.text = $"{0} / {datiData.QuestionNum}";
        // This check must come before the picking loop: with fewer than QuestionNum candidates the
        // HashSet could never reach that size and the loop would not end.
        if (list.Count < data.QuestionNum)
        {
            return false;
        }

        // A HashSet keeps picks distinct; repeated random indices are simply discarded until
        // QuestionNum different ones exist.
        HashSet<int> pickIdxs = new HashSet<int>();
        while (pickIdxs.Count < data.QuestionNum)
        {
            int randIdx = UnityEngine.Random.Range(0, list.Count);
            pickIdxs.Add(randIdx);
        }
        listQuestions = new List<QuestionStruct>();
        foreach (int idx in pickIdxs)
        {
            listQuestions.Add(list[idx]);
        }

        CorrectCount = 0;
        Finished = false;

        StartNextQuestion();
        return true;
    }

    private void ResetView()
    {
        Question.text = string.Empty;
        foreach (AnswerCard card in AnswerCards)
        {
            card.AnswerLabel.text = string.Empty;
            card.RightMark.enabled = card.WrongMark.enabled = false;
        }
    }

    /// <summary>
    /// Advances to the next question and shows it. It returns false without touching the view when
    /// no questions were picked, when the index passes QuestionNum, or when RightOption is outside
    /// 1..4.
    /// </summary>
    private bool StartNextQuestion()
    {
        if (listQuestions == null)
        {
            return false;
        }

        if (++currQuestionIdx >= datiData.QuestionNum)
        {
            return false;
        }

        QuestionStruct quest = listQuestions[currQuestionIdx];
        if (quest.RightOption < 1 || quest.RightOption > CARDNUM)
        {
            return false;
        }

        List<string> allAnswers = new List<string>() { quest.Option1, quest.Option2, quest.Option3, quest.Option4 };
        List<string> shuffledAnswers = null;
        // In a question-type encounter mission the options keep their table order, so the right
        // card is RightOption - 1. In every other case they are shuffled.
        if (MissionManager.Instance.CurrentMission != null && MissionManager.Instance.CurrentMission.QiyuStruct != null && MissionManager.Instance.CurrentMission.QiyuStruct.VentureType == (int)QiyuStructType.Question)
        {
            shuffledAnswers = allAnswers;
            expectedAnswer = quest.RightOption - 1;
        }
        else
        {
            // The right answer is remembered by its text and searched for again after shuffling;
            // if two options share the same text, the first match is taken as correct.
            string rightAnswer = allAnswers[quest.RightOption - 1];
            shuffledAnswers = new List<string>();
            // Draws a random remaining option and removes it until none are left, which yields a
            // random order of all four.
            while (allAnswers.Count > 0)
            {
                int idx = UnityEngine.Random.Range(0, allAnswers.Count);
                shuffledAnswers.Add(allAnswers[idx]);
                allAnswers.RemoveAt(idx);
            }

            expectedAnswer = -1;
            for (int idx = 0; idx < shuffledAnswers.Count; idx++)
            {
                if (shuffledAnswers[idx] == rightAnswer)
                {
                    expectedAnswer = idx;
                    break;
                }
            }
        }

        RefreshQuestionView(quest.Question, shuffledAnswers);
        // Cleared here for the new question; CheckAnswer sets it again.
        checkedAnswer = false;
        return true;
    }

    /// <summary>
    /// Needs at least CARDNUM answers; with fewer it leaves the view blank and does not start the
    /// timer.
    /// </summary>
    private void RefreshQuestionView(string question, List<string> answers)
    {
        ResetView();
        if (answers.Count < CARDNUM)
        {
            return;
        }

        // Example: the third question (currQuestionIdx 2) is prefixed with UI text entry 1562.
        Question.text = ActivityHelper.GetStrFromUITextStruct(HeaderTextIdxStart + currQuestionIdx) + question;
        for (int i = 0; i < CARDNUM; i++)
        {
            AnswerCards[i].AnswerLabel.text = answers[i];
        }
        // Restarting the timer here is what opens the question to clicks and to the Update
        // countdown.
        LeftTimer = datiData.QuestionTime;
        CountingDown = true;
    }

    void Update()
    {
        if (CountingDown == true && !Paused)
        {
            // Example: QuestionTime 10 and 0.7 s elapsed gives LeftTimer 9.3, which CeilToInt
            // shows as 10. The label reaches 0 only when time has run out.
            LeftTimer = Mathf.Clamp(LeftTimer - Time.deltaTime, 0, datiData.QuestionTime);
            LeftTimeLabel.text = Mathf.CeilToInt(LeftTimer).ToString();

            if (Mathf.Approximately(LeftTimer, 0f))
            {
                // Cleared first so this timeout branch runs once and later clicks are ignored.
                CountingDown = false;

                // On timeout every card is marked: the expected one as right, all others as wrong.
                for (int i = 0; i < AnswerCards.Length; ++i)
                {
                    AnswerCards[i].RightMark.enabled = i == expectedAnswer;
                    AnswerCards[i].WrongMark.enabled = i != expectedAnswer;
                }
                TryMovingToNextQuestion();
            }
        }
    }

    /// <summary>
    /// Waits one second so the marks stay visible, then keeps waiting while the interrupt alert is
    /// open. It skips the next question if the round was finished in the meantime.
    /// </summary>
    System.Collections.IEnumerator DelayedStartNextQuestion_Coroutine()
    {
        yield return new WaitForSeconds(1f);
        while (Paused)
        {
            yield return null;
        }
        if (!Finished)
        {
            StartNextQuestion();
        }
    }

    // 绑定到卡片本身的控件上
    public void OnClickCard(GameObject obj)
    {
        if (CountingDown == false)
        {
            return;
        }

        int userAnswer = -1;
        // The card index comes from the last character of the clicked object's name; names not
        // ending in 1 to 4 are ignored and leave the question open.
        if (obj.name.EndsWith("1"))
        {
            userAnswer = 0;
        }
        else if (obj.name.EndsWith("2"))
        {
            userAnswer = 1;
        }
        else if (obj.name.EndsWith("3"))
        {
            userAnswer = 2;
        }
        else if (obj.name.EndsWith("4"))
        {
            userAnswer = 3;
        }
        else
        {
            return;
        }

        // Stopping the countdown before scoring makes a second click or the timeout branch in
        // Update unable to score the same question again.
        CountingDown = false;
        CheckAnswer(userAnswer);
    }

    /// <summary>
    /// Shows the right card and, when the answer is wrong, also the chosen card as wrong. Only a
    /// correct answer adds to CorrectCount.
    /// </summary>
    private void CheckAnswer(int userAnswer)
    {
        checkedAnswer = true;

        if (userAnswer >= 0 && userAnswer < CARDNUM)
        {
            bool correct = userAnswer == expectedAnswer;
            AnswerCards[expectedAnswer].RightMark.enabled = true;
            AnswerCards[userAnswer].WrongMark.enabled = !correct;
            CorrectCount += correct ? 1 : 0;
        }

        AccuracyLabel.text = $"{CorrectCount} / {datiData.QuestionNum}";
        TryMovingToNextQuestion();
    }

    private void TryMovingToNextQuestion()
    {
        // When the current question is the last one (index QuestionNum - 1), the round ends after
        // 0.5 s; otherwise the next question follows via the delayed coroutine.
        if (currQuestionIdx == datiData.QuestionNum - 1)
        {
            Invoke(nameof(FinishDaTi), 0.5f);
        }
        else
        {
            StartCoroutine(DelayedStartNextQuestion_Coroutine());
        }
    }

    /// <summary>
    /// Ends the round, either normally or from the interrupt alert. Clearing CountingDown and
    /// setting Finished stops the timer and any pending next-question coroutine. The score request
    /// depends on the mission type, and the local result is scheduled three seconds later.
    /// </summary>
    private void FinishDaTi()
    {
        CountingDown = false;
        Paused = false;
        Finished = true;
        // The score is also stored on the window controller for other code to read.
        AllWndInstance.Instance.UIJiangHuDaTiWndInstance.CorrectCount = CorrectCount;

        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(_controller);
        MissionUnit mission = MissionManager.Instance.CurrentMission;
        if (mission != null && mission.QiyuStruct != null && mission.QiyuStruct.VentureType == (int)QiyuStructType.Question)
        {
            PlayerCellInvoker.PlayerReqQiYuGuidePrize(Player.LocalPlayer);
        }
        else
        {
            PlayerCellInvoker.PlayerReqDaTiResult(Player.LocalPlayer, (uint)CorrectCount);
        }

        Invoke(nameof(ShowFakeResult), 3f);
    }

    /// <summary>
    /// Runs only while no result view is showing; once ShowFakeResult has opened the panel, a later
    /// reply is not shown.
    /// </summary>
    public void OnResponePlayerDaTiResult(int accumedCount, List<RewardItems> listReward)
    {
        if (ResultPanel.activeSelf)
        {
            return;
        }

        listRewardCached = listReward;
        // The accumulated count is shown as a share of ConstValue.WenQuXingRecahValue.
        ShowResult(CorrectCount, accumedCount, (int)ConstValue.WenQuXingRecahValue);
    }

    /// <summary>
    /// Shows the local score with only a confirm button if the server has not answered within three
    /// seconds of FinishDaTi.
    /// </summary>
    private void ShowFakeResult()
    {
        if (ResultPanel.activeSelf)
        {
            return;
        }

        ToggleWenDa(showWenDa: false, fake: true);
        RealCorrectLabel.text = $"{CorrectCount} / {datiData.QuestionNum}";
    }

    private void ShowResult(int realCorrectCount, int accumedCount, int totalCount)
    {
        ToggleWenDa(showWenDa: false);
        // A positive score with an accumulated count of zero is shown as 100% instead of 0%.
        if (realCorrectCount > 0 && accumedCount == 0)
        {
            WQXProgressLabel.text = "100%";
        }
        else
        {
            // Example: accumedCount 3 with totalCount 10 is formatted with P2 as 30.00 percent.
            WQXProgressLabel.text = $"{(float)accumedCount / totalCount:P2}";
        }
        RealCorrectLabel.text = $"{realCorrectCount} / {datiData.QuestionNum}";
    }

    /// <summary>
    /// Called through the window's bottom-bar close callback; it pauses the quiz while the confirm
    /// alert is open.
    /// </summary>
    public void OnCloseCallBack()
    {
        Paused = true;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(
            ActivityHelper.GetStrFromUITextStruct(503),
            ActivityHelper.GetStrFromUITextStruct(1558), 3, OnConfirmInterruptDati, null);
    }

    /// <summary>
    /// Any alert action resumes the countdown; only action 1 also ends the round at once with the
    /// current score.
    /// </summary>
    private void OnConfirmInterruptDati(int action, System.Collections.ArrayList arg)
    {
        Paused = false;
        if (action == 1)
        {
            FinishDaTi();
        }
    }

    /// <summary>
    /// The window is closed first, and the reward view opens only when the server sent a non-empty
    /// reward list.
    /// </summary>
    public void ShowRewards()
    {
        CloseWnd();

        if (listRewardCached != null && listRewardCached.Count > 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(listRewardCached, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
        }
    }

    public void CloseWnd()
    {
        _GetController().GetParent().Back();
    }

    [System.Serializable]
    public struct AnswerCard
    {
        public UILabel AnswerLabel;
        public UISprite RightMark;
        public UISprite WrongMark;
    }
}
