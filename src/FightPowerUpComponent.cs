/*
 * Plays the fight power gain animation. SetData stores the old value and the gain. Show_Coroutine
 * then waits AnimDelay, counts the label up to the new value over AnimPeriod and reveals the plus
 * label past the halfway point. It holds for KeepTextTime and KeepWindowTime, then destroys the
 * window and pops DelayShowWindow. Update works as a timeout: while BeginAnimator is set, it
 * destroys the window once more than three seconds have passed. With the default times the
 * coroutine takes about 2.3 seconds, which is under that limit.
 */
using UnityEngine;
using System.Collections;

public class FightPowerUpComponent : BaseSubPanelComp
{
    [UnityEngine.Header("数值面板")]
    public GameObject ValuePanel;

    [UnityEngine.Header("战力值")]
    public UILabel ValueLabel;

    [UnityEngine.Header("增加的战力值")]
    public UILabel PlusLabel;

    [UnityEngine.Header("延迟显示数字变化的时间")]
    public float AnimDelay = 0.2f;

    [UnityEngine.Header("数字变化的时间")]
    public float AnimPeriod = 1.0f;

    [UnityEngine.Header("变化结束时文本保留的时间")]
    public float KeepTextTime = 0.8f;

    [UnityEngine.Header("文本消失后窗口保留的时间")]
    public float KeepWindowTime = 0.3f;

    private int StartNum;
    private int PlusNum;
    private int EndNum;

    private bool BeginAnimator = false;
    private float updateTime = 0.0f;

    public void SetData(int _StartNum, int _PlusNum)
    {
        StartNum = _StartNum;
        PlusNum = _PlusNum;
        // EndNum is the target of the count; for example, 1000 and 250 give 1250.
        EndNum = StartNum + PlusNum;
        ValueLabel.text = StartNum.ToString();

        BeginAnimator = true;

        StartCoroutine(Show_Coroutine());
    }

    private IEnumerator Show_Coroutine()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        ValuePanel.SetActive(false);
        PlusLabel.gameObject.SetActive(false);
        yield return new WaitForSeconds(AnimDelay);

        ValuePanel.SetActive(true);

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[31], 150);
        float timer = 0.0f;
        PlusLabel.text = "+" + PlusNum;

        while (timer <= AnimPeriod)
        {
            timer += Time.deltaTime;

            // Clamp01 makes the frame that pushes timer past AnimPeriod use a ratio of 1, so the
            // label ends on exactly EndNum.
            float ratio = Mathf.Clamp01(timer / AnimPeriod);
            // Casting to int truncates. Counting from 1000 to 1250 at ratio 0.5 shows 1125.
            int current_value = (int)Mathf.Lerp(StartNum, EndNum, ratio);
            ValueLabel.text = current_value.ToString();

            if (ratio > 0.5f)
            {
                PlusLabel.gameObject.SetActive(true);
            }
            yield return null;
        }

        yield return new WaitForSeconds(KeepTextTime);
        ValuePanel.SetActive(false);

        yield return new WaitForSeconds(KeepWindowTime);

        PlusLabel.gameObject.SetActive(false);
        BeginAnimator = false;
        cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);

       DelayShowWindow.Instance.PopWindow();
    }
    private void Update()
    {
        if (BeginAnimator)
        {
            updateTime += Time.deltaTime;
            // The timeout path destroys the window without calling PopWindow. updateTime returns
            // to zero on every frame where no animation is running.
            if (updateTime > 3.0f)
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);
                BeginAnimator = false;
                updateTime = 0.0f;
            }
        }
        else
        {
            updateTime = 0.0f;
        }
    }
}
