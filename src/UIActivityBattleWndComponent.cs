/*
 * Shows a looping progress bar in the battle HUD when the current activity's type value is 2.
 * Three seconds after Show, startSave tweens the bar from 0 to 1 over ConstValue.SingleSaveTime
 * while sliding the icon along. SaveAnimation then lifts the icon, resets the bar, increments the
 * controller's saveCount and starts the next cycle. The loop runs until OnActivityBattleResult
 * stops tweens and coroutines. startSave, fillAmount and fillAmountEnd are called by name through
 * Invoke and iTween, so renaming any of them breaks the loop.
 */
using UnityEngine;
using System.Collections;

public class UIActivityBattleWndComponent : BaseWinPanel
{
    GameObject SaveContainer;
    UISprite ProgressLine;
    GameObject Icon;
    UILabel CountLabel;
    Vector3 initPosition;

    public UIActivityBattleWndComponent()
    {
    }

    public override void Show()
    {
        base.Show();
        initView();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        SaveContainer = anchorTopRightObj.transform.Find("SaveContainer").gameObject;
        ProgressLine = anchorTopRightObj.transform.Find("SaveContainer/ProgressLine").gameObject.GetComponent<UISprite>();
        CountLabel = anchorTopRightObj.transform.Find("SaveContainer/CountLabel").gameObject.GetComponent<UILabel>();
        Icon = anchorTopRightObj.transform.Find("SaveContainer/Icon").gameObject;
        // The icon's starting position is captured once, and every cycle resets the icon to it.
        initPosition = Icon.transform.localPosition;
    }

    /// <summary>
    /// 事件
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// initview
    /// </summary>
    void initView()
    {
        SaveContainer.SetActive(false);
        if (GameWorld.Instance.activitySpace != null && GameWorld.Instance.activitySpace.ActivityType.Value == 2)
        {
            SaveContainer.SetActive(true);
            Invoke("startSave", 3.0f);
        }
    }

    void startSave()
    {
        ProgressLine.fillAmount = 0.0f;
        Icon.transform.localPosition = initPosition;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", ConstValue.SingleSaveTime.Value,
                                               "onupdatetarget", gameObject, "onupdate", "fillAmount",
                                               "oncompletetarget", gameObject, "oncomplete", "fillAmountEnd"));
    }

    void fillAmount(float value)
    {
        ProgressLine.fillAmount = value;
        // The icon slides 269 units across the full bar. At a value of 0.5, it sits at
        // initPosition.x + 134.5.
        Icon.transform.localPosition = new Vector3(initPosition.x + 269 * ProgressLine.fillAmount, Icon.transform.localPosition.y, 0);
       
    }

    void fillAmountEnd()
    {
        StartCoroutine(SaveAnimation());
    }


    IEnumerator SaveAnimation()
    {
        // Lifts the icon 100 units in local space over 0.5 seconds. The bar reset happens 0.2
        // seconds in, while the lift is still running.
        iTween.MoveTo (Icon, iTween.Hash ("position", new Vector3 (Icon.transform.localPosition.x,Icon.transform.localPosition.y + 100,0),
                     "time", 0.5f, "easetype", iTween.EaseType.easeInCubic,"islocal",true));

        yield return new WaitForSeconds(0.2f);
        ProgressLine.fillAmount = 0.0f;
        // The count lives on the window controller, so Open resets it.
        AllWndInstance.Instance.ActivityBattleWndWndInstance.saveCount++;    
        CountLabel.text = AllWndInstance.Instance.ActivityBattleWndWndInstance.saveCount.ToString();

        yield return new WaitForSeconds(0.4f);
        // Starts the next cycle, which snaps the icon back to initPosition and empties the bar.
        startSave();
        yield return null;
    }

    public void OnActivityBattleResult()
    {
        iTween.Stop();
        StopAllCoroutines();
    }
}
