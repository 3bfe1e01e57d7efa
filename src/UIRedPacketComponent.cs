/*
 * Shows incoming red packet notices one at a time as a label scrolling right to left across a
 * 500-unit banner, with a button to claim the current packet. ShowMessage queues notices. Each
 * frame, Update starts the head notice when none is active, advances the scroll, and ends the
 * packet after ConstValue.RedPacketCount passes. Ending either arms the next queued notice or
 * destroys the resident window when the queue is empty. The claim button sends the packet ID
 * parsed from the notice, and GetRedPacketReward handles the server's answer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Debug = HayDebug;

public class UIRedPacketComponent : BaseSubPanelComp
{
    /// <summary>
    /// 红包内容
    /// </summary>
    private UILabel noticeLabel;

    private GameObject DescObj;

    private GameObject GetButtonObj;

    private GameObject GetRedPacketButton;

    /// <summary>
    /// 滚动次数
    /// </summary>
    private int ScollTimeCount;

    /// <summary>
    /// Puts the banner edges at +250 and -250.
    /// </summary>
    private static int BANNER_BOARD_WIDTH = 500;

    /// <summary>
    /// 最右边位置
    /// </summary>
    float rightPosition = BANNER_BOARD_WIDTH / 2f;

    /// <summary>
    /// 最左边位置
    /// </summary>
    float leftPosition = -(BANNER_BOARD_WIDTH / 2f);

    /// <summary>
    /// Seconds into the current pass; the lerp factor is Speed times this.
    /// </summary>
    private float TotalTime = 0.0f;

    /// <summary>
    /// 消息列表
    /// </summary>
    List<RedPacketMessageList> _msgList = new List<RedPacketMessageList>();

    // 是否是新的红包
    private bool IsNewRedPacket = true;

    private float Speed = 0.1f;

    private int RedPacketID = 0;

    private string RedPacketPlayerName = string.Empty;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }



    public override void AddReference()
    {
        base.AddReference();
        noticeLabel = transform.Find("Desc/Content").GetComponent<UILabel>();
        DescObj = transform.Find("Desc").gameObject;
        GetButtonObj = transform.Find("GetButton").gameObject;
        GetRedPacketButton = transform.Find("GetButton/GetRedPacket").gameObject;
        // One pass takes RedPacketTime seconds. With 10, Speed is 0.1, and after 5 s the label
        // sits halfway from 250 to -250 minus its width.
        Speed = 1f / ConstValue.RedPacketTime.Value;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(GetRedPacketButton).onClick = GetRedPacketOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }


    public void ShowMessage(NoticeMessage noticeMessage)
    {
        AppendMsg(noticeMessage);
    }


    private void AppendMsg(NoticeMessage noticeMessage)
    {
        RedPacketMessageList ml = new RedPacketMessageList();
        ml.ScrollTimes = 1;
        ml.Msg = noticeMessage;
        ml.NoticeType = ViSealedDB<NoticeStruct>.GetData(noticeMessage.NoticeID);

        _msgList.Add(ml);
    }

    private void ResetPosition()
    {
        noticeLabel.transform.localPosition = new Vector3(
                            rightPosition,
                            0, 0);
    }

    void Update()
    {
        if (noticeLabel != null)
        {
            UpdateMsgPosition();
        }
    }

    private void UpdateMsgPosition()
    {
        AppendNewList();

        RefleshScrollPosition();

        TryClosePanel();

    }

    private void RefleshScrollPosition()
    {
        if (noticeLabel != null)
        {
            TotalTime += Time.deltaTime;

            // The end point is the left edge minus the label's width, so the text fully leaves the
            // banner before the pass counts.
            noticeLabel.transform.localPosition = new Vector3(
                    Mathf.Lerp(rightPosition, leftPosition - noticeLabel.width, Speed * TotalTime),
                    noticeLabel.transform.localPosition.y,
                    noticeLabel.transform.localPosition.z);
        }

        // 至到滚动完成
        if (noticeLabel != null)
        {
            // When the end point is reached, the label jumps back to the right edge, the pass is
            // counted and the timer restarts.
            if (noticeLabel.transform.localPosition.x == leftPosition - noticeLabel.width)
            {
                noticeLabel.transform.localPosition = new Vector3(
                                rightPosition,
                                noticeLabel.transform.localPosition.y,
                                noticeLabel.transform.localPosition.z);
                ScollTimeCount++;
                TotalTime = 0.0f; 
            }
        }

    }

    private void _CheckIsEnable(string param, ref int count, ref List<string> list)
    {
        if (!string.IsNullOrEmpty(param))
        {
            list.Add(param);
            count++;
        }
    }

    private string _GetNoticeText(NoticeMessage data)
    {
        // NoticeID 0 means Parameter1 is shown as raw text.
        if (data.NoticeID == 0)
        {
            return data.Parameter1;
        }

        string noticeText = ViSealedDB<NoticeStruct>.Data(data.NoticeID).Name;

        List<string> list = new List<string>();
        int count = 0;
        // Empty parameters are skipped, so later ones shift down: "A", "", "C" put A in {0} and C
        // in {1}.
        _CheckIsEnable(data.Parameter1, ref count, ref list);
        _CheckIsEnable(data.Parameter2, ref count, ref list);
        _CheckIsEnable(data.Parameter3, ref count, ref list);

        string[] array = new string[list.Count];

        for (int i = 0; i < list.Count; i++)
        {
            array[i] = list[i];
        }

        try
        {
            noticeText = string.Format(noticeText, array);
        }
        catch (System.Exception e)
        {
            // On a format error, the message is logged and the unformatted template is returned.
            Debug.LogError(e.Message);
        }

        return noticeText;
    }

    private void AppentLabel(string msg)
    {
        noticeLabel.gameObject.SetActive(true);
        noticeLabel.text = msg;
    }

    private void AppendNewList()
    {
        if (_msgList.Count == 0)
        {
            return;
        }
        // 没有在滚动
        if (IsNewRedPacket)
        {
            // Runs only when no packet is active: the head notice is shown, made current and
            // removed from the queue.
            DescObj.SetActive(true);
            GetButtonObj.SetActive(true);

            ResetPosition();

            AppentLabel(_GetNoticeText(_msgList[0].Msg));

            IsNewRedPacket = false;
            // Parameter4 carries the packet ID. On a failed parse, TryParse leaves RedPacketID at
            // 0 and the notice is still dropped.
            if (!int.TryParse(_msgList[0].Msg.Parameter4, out RedPacketID))
            {
                UnityEngine.Debug.LogError("DBHongBaoError" + _msgList[0].Msg.Parameter4);
                _msgList.RemoveAt(0);
                return;
            }
            // Parameter1 is kept as the sender name for the result messages.
            RedPacketPlayerName = _msgList[0].Msg.Parameter1;
            _msgList.RemoveAt(0);
        }

    }

    private void TryClosePanel()
    {
        // Compares the passes completed by the active notice against the configured count.
        if (ScollTimeCount >= ConstValue.RedPacketCount.Value)
        {
            ResetNewPacketInfo();
        }
    }

    private void GetRedPacketOnClick(GameObject go)
    {
        // Once the player's claim count reaches the configured limit, a notice is shown instead of
        // sending a request.
        if(Player.LocalPlayer.Property.ReceiveHongbaoCount >= ConstValue.ReceiveHongbaoCount.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(683)));
        }
        else
        {
            PlayerCellInvoker.PlayerRequestHongbao(Player.LocalPlayer, (uint)RedPacketID);
        }
    }

    private void ResetNewPacketInfo()
    {
        TotalTime = 0.0f;
        ScollTimeCount = 0;
        // Hides the label; the next notice starts only if one is queued.
        noticeLabel.gameObject.SetActive(false);
        if (_msgList.Count != 0)
        {
            IsNewRedPacket = true;
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_REDPACKET);
        }
    }
    public void GetRedPacketReward(int IsGet, int RewardType, int RewardCount)
    {
        // The current banner ends as soon as a result arrives.
        ResetNewPacketInfo();
        string RedPacketType = string.Empty;

        // Looks up the packet type by the ID modulo 1000, so 12005 looks up row 5. A missing row
        // leaves the type empty.
        HongbaoStruct HongbaoDB = ViSealedDB<HongbaoStruct>.GetData(RedPacketID % 1000);

        if(HongbaoDB != null)
        {
            RedPacketType = HongbaoDB.Note;
        }


        // 0-没领到 1-领到了
        if (IsGet == 0)
        {
            // IsGet 0 shows a notice naming the sender and type; any other value opens the reward
            // window.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(681), RedPacketPlayerName, RedPacketType));
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_REDPACKET_REWARD);
            AllWndInstance.Instance.UIRedPacketRewardWndInstance.SetData(RedPacketPlayerName, RedPacketType, RewardType, RewardCount);
        }
    }
}

/// <summary>
/// Queue entry pairing a notice with its scroll count and notice table row.
/// </summary>
class RedPacketMessageList
{
    public NoticeMessage Msg;
    public int ScrollTimes;

    public NoticeStruct NoticeType;
}
