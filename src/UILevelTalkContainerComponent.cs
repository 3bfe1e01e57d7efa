/*
 * Shows a level's speech bubble and loops a pop-in, hold, pop-out animation. SetData takes the
 * talk config, mirrors the background when Rotate is positive, places the bubble and sets its
 * text. Every show, including OnEnable, stops running coroutines and restarts from scale zero, so
 * only one loop runs at a time. hideTalkContent stops the loop and deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILevelTalkContainerComponent : MonoBehaviour
{
    private SpaceTalkStruct spaceTalkStruct;

    //显示lable
    private UILabel Label;
    private GameObject bg;

    //初始化
    public virtual void init()
    {
        Label = transform.Find("Label").GetComponent<UILabel>();
        bg = transform.Find("bg").gameObject;
    }

    public void SetData(SpaceTalkStruct value)
    {
        spaceTalkStruct = value;
        initView();
    }

    //初始化UI显示，并更新本类状态信息
    private void initView()
    {
        if(spaceTalkStruct.Rotate>0)
        {
            bg.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else
        {
            bg.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }

        // Offsets are in hundredths of a local unit: OffsetX 250 puts the bubble at x 2.5.
        this.gameObject.transform.localPosition = new Vector3(spaceTalkStruct.OffsetX / 100f, spaceTalkStruct.OffsetY / 100f, 0f);
        this.Label.text = spaceTalkStruct.TalkMessage;

        showTalkContent();
    }

    public void showTalkContent()
    {
        this.gameObject.transform.localScale = Vector3.zero;
        this.gameObject.SetActive(true);
        
        // Stopping first keeps OnEnable and SetData from starting two loops when both run.
        StopAllCoroutines();
        StartCoroutine(TimeEnumerator());
    }

    public void hideTalkContent()
    {
        StopAllCoroutines();
        this.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        showTalkContent();
    }

    /// <summary>
    /// One cycle with Interval 150 takes 0.2 wait + 0.3 grow + 1.5 hold + 0.2 shrink + 2 pause =
    /// 4.2 seconds, then repeats. Scale is set before each tween so every tween starts from a known
    /// size.
    /// </summary>
    IEnumerator TimeEnumerator()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);

            float showDuration = 0.3f;
            float hideDuration = 0.2f;
            this.gameObject.transform.localScale = Vector3.zero;
            iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.one, "time", showDuration, "easetype", iTween.EaseType.easeInCirc, "islocal", true));

            yield return new WaitForSeconds(showDuration);

            yield return new WaitForSeconds(spaceTalkStruct.Interval/100f);

            this.gameObject.transform.localScale = Vector3.one;
            iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.zero, "time", hideDuration, "easetype", iTween.EaseType.easeInCirc, "islocal", true));

            yield return new WaitForSeconds(hideDuration);
            yield return new WaitForSeconds(2f);
            

        }
    }

}
