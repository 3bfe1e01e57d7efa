/*
 * Scrolling notice banner. ShowMessage queues messages in _msgList. Every frame, Update moves the
 * visible labels left, recycles the leading label once it has scrolled off, and turns the next
 * queued message into a new label once the last label's right end has entered the board. The
 * banner hides itself when both the queue and the visible labels are empty. Labels are pooled:
 * finished ones go to _hidList and are reused before new ones are cloned from _noticeLabel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIPublicComponent : BaseSubPanelComp
{
    private List<NoticeMessageList> _msgList = new List<NoticeMessageList>();

    private UILabel _noticeLabel;
    /// <summary>
    /// Labels currently on screen, oldest first. Head and tail positions are read from index 0 and
    /// the last index.
    /// </summary>
    private List<UILabel> _scrollList = new List<UILabel>();
    private List<UILabel> _hidList = new List<UILabel>();
    private GameObject _descObj;
    private bool isPlaying;

    /// <summary>
    /// Board width in local units. Half of it, 450, marks the left and right edges used for
    /// spawning and recycling.
    /// </summary>
    private static int _BANNER_BOARD_WIDTH = 900;

    public override void Show()
    {         
        // Stops any running coroutines before showing.
        StopAllCoroutines();
        base.Show(); 
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _noticeLabel = transform.Find("Desc/Content").GetComponent<UILabel>();
        _descObj = transform.Find("Desc").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void ShowMessage(NoticeMessage noticeMessage)
    {
        _AppendMsg(noticeMessage);
        // Only the first message in an empty queue resets the template label's position.
        if (_msgList.Count == 1) {
            HayDebug.LogWarning("ShowMessage");
            _ResetPosition ();
        }
    }

    public void SetFontSize(int fontSize)
    { 
    }

    /// <summary>
    /// Rebuilds the ordered list of messages that still have scroll passes left and toggles the
    /// Desc object accordingly. It then joins the text of every entry still in _msgList, separated
    /// by ten spaces.
    /// </summary>
    string _GetNoticeTexts()
    {
        //排序
        List<NoticeMessageList> list = new List<NoticeMessageList> ();
        _TryGetMsgList (ref list);


        if (list.Count > 0) {
            _descObj.SetActive (true);
        }
        else
        {
            _descObj.SetActive(false);
        }

        string tempMsg = string.Empty;
        for (int i = 0; i < _msgList.Count; i++)
        {
            if (i == 0)
            {
                tempMsg = _GetNoticeText(_msgList[i].Msg);
            }
            else
            {
                tempMsg = tempMsg + "          " + _GetNoticeText(_msgList[i].Msg);
            }

        }
        return tempMsg;
    }

    bool _TryGetMsgList (ref List<NoticeMessageList> list)
    {
        // Walks backwards so that RemoveAt does not shift entries not yet visited. Entries with 0
        // passes are dropped. The others lose one pass and are collected.
        for (int i = _msgList.Count - 1; i >= 0; i--) {
            if (_msgList [i].ScrollTimes == 0) {
                _msgList.RemoveAt (i);
            }
            else
            {
                _msgList[i].ScrollTimes--;
                list.Add (_msgList [i]);
            }
        }

        _SortMessageList (list);

        return list.Count > 0;
    }

    void _SortMessageList(List<NoticeMessageList> list)
    {
        // Sorts in descending order of the notice type value, so higher types come first.
        list.Sort((NoticeMessageList t1, NoticeMessageList t2) => { return t2.NoticeType.kNoticeType.Value - t1.NoticeType.kNoticeType.Value; });
    }

    string _GetNoticeText(NoticeMessage data)
    {
        // NoticeID 0 means a raw message: Parameter1 is the text itself.
        if (data.NoticeID == 0)
        {
            return data.Parameter1;    
        }
        string text = ViSealedDB<NoticeStruct>.Data(data.NoticeID).Name;

        List<string> list = new List<string>();
        int count = 0;
        // Empty parameters are skipped, so later ones shift down. With "A", "", "C", the array is
        // {"A","C"}, and "{1}" receives "C".
        _CheckIsEnable(data.Parameter1, ref count, ref list);
        _CheckIsEnable(data.Parameter2, ref count, ref list);
        _CheckIsEnable(data.Parameter3, ref count, ref list);

        string[] parameter = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            parameter[i] = list[i];
        }

        try
        {
            text = String.Format(text, parameter);
        }
        catch (System.Exception e)
        {
            // If the template needs more arguments than were supplied, the error is logged and the
            // unformatted template is returned.
            HayDebug.LogError(e.Message);
        }

        return text;
    }

    void _CheckIsEnable(string param, ref int count, ref List<string> list)
    {
        if (!string.IsNullOrEmpty(param))
        {
            list.Add(param);
            count = count + 1;
        }
    }

    void _AppendMsg(NoticeMessage noticeMessage)
    {
        NoticeMessageList temp = new NoticeMessageList ();
        temp.ScrollTimes = 1;
        temp.Msg = noticeMessage;
        temp.NoticeType = ViSealedDB<NoticeStruct>.GetData(noticeMessage.NoticeID);
        _msgList.Add (temp);
    }


    void _TestInitDatas()
    {
        int testCount = 4;
        for (int i = 0; i < testCount; i++)
        {
            _TestInitData(i);
        }
    }

    void _TestInitData(int index)
    {
        NoticeMessage tempData;     
        //1-4
        tempData = new NoticeMessage();
        // Cycles notice ids 1 to 4: index 5 gives id 2, with parameters "5", "6", "7".
        tempData.NoticeID = (uint)(index % 4 + 1);
        tempData.Parameter1 = index.ToString();
        tempData.Parameter2 = (index + 1).ToString();
        tempData.Parameter3 = (index + 2).ToString();

        _AppendMsg(tempData);
    }

    void _ScrollMsg()
    {
        float targetPosX = _noticeLabel.width;
        int screenWidth = Screen.width;
        int scrollLenth = Screen.width + _noticeLabel.width;
        int speed = (int)_GetSpeed();
        float time = (float)scrollLenth / speed;

    } 

    void _RefleshScrollPosition()
    {
        for (int i = 0; i < _scrollList.Count; i++)
        {
            _scrollList[i].transform.localPosition = _scrollList[i].transform.localPosition + new Vector3(-_GetSpeed(), 0, 0);
        }
    }

    void _TryRemoveFirstScrollList()
    {
        if (_scrollList.Count == 0)
        {
            return;
        }

        // Recycles the head label once its right end is more than 100 units past the board's left
        // edge, that is, below x = -550.
        if (_GetHeadEndPosition().x < - 100 - _BANNER_BOARD_WIDTH / 2)
        {
            _RemoveObj(_scrollList[0]);
        }
    }

    void _TryAppendNewList()
    {
        if (_msgList.Count == 0)
        {
            return;
        }
        _descObj.SetActive(true);
        // Spawns the next queued message once the tail's right end is left of x = 350. With no
        // visible labels, the tail position is far left of the board, so a queued message appears
        // on the next frame.
        if (_GetTailEndPosition().x < -100 + _BANNER_BOARD_WIDTH / 2)
        {
            _AppentLabel(_GetNoticeText(_msgList[0].Msg));
            _msgList.RemoveAt(0); 
        }
    }

    void _TryClosePanel()
    {
        if (_msgList.Count == 0 && _scrollList.Count == 0)
        {
            _descObj.SetActive(false);
            return;
        }
    }

    void _UpdatePosition()
    {
        _RefleshScrollPosition();
        _TryRemoveFirstScrollList();
        _TryAppendNewList();
        _TryClosePanel();
    }

    Vector3 _GetCurrPosition()
    {
        return _noticeLabel.transform.localPosition;
    }

    Vector3 _GetTailEndPosition()
    {
        int count = _scrollList.Count;
        if (count > 0)
        {
            UILabel tempLabel = _scrollList[count - 1];
            return tempLabel.transform.localPosition + new Vector3(tempLabel.width, 0, 0);
        }
        // Fallback when no labels are visible: one label width left of the left edge. With width
        // 200, x is -650.
        return new Vector3(-_noticeLabel.width - _BANNER_BOARD_WIDTH / 2, 0, 0);
    }

    Vector3 _GetHeadEndPosition()
    {
        int count = _scrollList.Count;
        if (count > 0)
        {
            UILabel tempLabel = _scrollList[0];
            return tempLabel.transform.localPosition + new Vector3(tempLabel.width, 0, 0);
        }
        return new Vector3(-_noticeLabel.width - _BANNER_BOARD_WIDTH / 2, 0, 0);
    }

    void _ShowMessage()
    {
        
    }

    void _ResetPosition()
    {
        _noticeLabel.transform.localPosition = new Vector3(_BANNER_BOARD_WIDTH / 2, 0, 0);
    }

    void Update()
    {
        if (_noticeLabel != null)
        {
            _UpdatePosition();
        }
    }

    /// <summary>
    /// Uses scaled delta time, so the banner moves at 100 units per second and stops while
    /// Time.timeScale is 0.
    /// </summary>
    float _GetSpeed()
    {
        return Time.deltaTime * 100;
    }

    void _AppentLabel(string msg)
    {
        UILabel tempLabel = _GetNewObj();
        tempLabel.text = msg;
    }

    UILabel _GetNewObj()
    {
        UILabel tempLabel = null;
        if (_hidList.Count > 0)
        {
            tempLabel = _hidList[0];
            _hidList.RemoveAt(0);
        }
        else
        {
            // Clones the template label under Desc when the pool is empty. New or reused labels
            // start at x = 460, just right of the board.
            tempLabel = NGUITools.AddChild(_descObj,_noticeLabel.gameObject).GetComponent<UILabel>();
        }

		tempLabel.transform.localPosition = new Vector3 (_BANNER_BOARD_WIDTH/2 + 10, tempLabel.transform.localPosition.y, tempLabel.transform.localPosition.z);

        _scrollList.Add(tempLabel);
        tempLabel.gameObject.SetActive(true);
        return tempLabel;
    }

    /// <summary>
    /// Moves a label from the visible list into the pool and deactivates it.
    /// </summary>
    void _RemoveObj(UILabel obj)
    {
        _scrollList.Remove(obj);
        _hidList.Add(obj);
        obj.gameObject.SetActive(false);
    }
}


/// <summary>
/// One queued notice: the message, its remaining scroll passes, and the NoticeStruct row used for
/// priority sorting.
/// </summary>
class NoticeMessageList
{
    public NoticeMessage Msg; 
    public int ScrollTimes; 
    public NoticeStruct NoticeType; 
}
