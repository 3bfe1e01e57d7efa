/*
 * Queues tip messages and plays them one at a time in a single coroutine. ShowMessage appends to
 * msgList and starts ShowTipAnimator only when isCoroutine says none is running. The coroutine
 * pulls the oldest entry, applies its font size, text and start position to TipLabel, fades it in,
 * and raises it 100 units. It then fades it out and loops until the list is empty. When the list
 * is empty it asks the window manager to destroy the resident tip window. Hide stops the
 * coroutine, clears the queue and resets the flag so the next message starts the loop again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITipNoticeWndComponent : BaseWinPanel
{
    private UILabel TipLabel;
    private class TipMsgData
    {
        public UITipNoticeWnd.TipMsgTypeEnum msgType;
        public string msg;
        public int startX;
        public int startY;
        public int fontSize;
    }

    /// <summary>
    /// Shared guard between ShowMessage and ShowTipAnimator; true from the coroutine's first step
    /// until it drains the list or Hide stops it.
    /// </summary>
    private bool isCoroutine = false;
    private List<TipMsgData> msgList = new List<TipMsgData>();


    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        TipLabel.transform.localPosition = new Vector3(0, 0, 0);
        // Stopping the coroutine skips its own reset of isCoroutine, so the next line must clear
        // it or later ShowMessage calls would never restart the animation.
        StopAllCoroutines();
        isCoroutine = false;
        msgList.Clear();
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        transform.localPosition = new Vector3(0f, 0f, -1000f);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Types other than MSG_NONE keep at most one queued entry per type: a new message drops the first
    /// older one of the same type, and MSG_NONE messages always queue.
    /// </summary>
    public void ShowMessage(string msg, int fontSize, int startY, int startX, UITipNoticeWnd.TipMsgTypeEnum msgType)
    {
        TipMsgData data = new TipMsgData();
        data.msgType = msgType;
        data.msg = msg;
        data.fontSize = fontSize;
        data.startX = startX;
        data.startY = startY;

        if(data.msgType != UITipNoticeWnd.TipMsgTypeEnum.MSG_NONE)
        {
            for (int i = 0; i < msgList.Count; i++)
            {
                if (msgList[i].msgType == data.msgType)
                {
                    msgList.RemoveAt(i);
                    break;
                }
            }
        }
        msgList.Add(data);
        // A running coroutine re-reads msgList.Count on each pass, so an entry added now is shown
        // by that loop without a second coroutine.
        if (!isCoroutine)
        {
            StartCoroutine(ShowTipAnimator());
        }
    }

    public void SetFontSize(int fontSize)
    {
        TipLabel.fontSize = fontSize;
    }

    IEnumerator ShowTipAnimator()
    {
        isCoroutine = true;
        while (msgList.Count>0)
        {
            // Counted before the current entry is removed, so the rise time shrinks as the backlog
            // grows. With 3 queued it is 0.5 s each; a lone message gets the full 1.5 s.
            float effectTime = 1.5f / msgList.Count;
            TipMsgData data = msgList[0];
            msgList.RemoveAt(0);

            TipLabel.fontSize = data.fontSize;
            TipLabel.text = data.msg;
            TipLabel.transform.localPosition = new Vector3(data.startX, data.startY, 0f);
            TweenAlpha.Begin(TipLabel.gameObject, 0.1f, 1f);
            // The rise runs for the same effectTime that the coroutine waits next, so the label
            // finishes its 100-unit climb before fading.
            iTween.MoveTo(TipLabel.gameObject, iTween.Hash("position", new Vector3(data.startX, data.startY + 100f, 0f), "time", effectTime, "islocal", true));

            yield return new WaitForSeconds(effectTime);

            // Each message takes effectTime plus 0.3 s in total. With 3 queued that is 0.5 + 0.2 +
            // 0.1 = 0.8 s per message.
            TweenAlpha.Begin(TipLabel.gameObject, 0.2f, 0f);
            yield return new WaitForSeconds(0.2f);

            iTween.Stop(gameObject);
            yield return new WaitForSeconds(0.1f);
        }
        isCoroutine = false;
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TIP_NOTICE);
        yield return null;
    }
}
