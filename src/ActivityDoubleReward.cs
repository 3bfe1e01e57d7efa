/*
 * Double-reward activity page. Start labels the advance-notice button from text entry 690 and
 * wires its click. Show fills in the activity time and the note text from the tab data, and shows
 * that button only when DoubleActivityManger reports an upcoming double-reward activity. Clicking
 * it opens the touch-notice window with the first queued advance notice.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityDoubleReward : ActivityScriptManager {
    public GameObject AdvanceNoticeBtnObj;
    public UILabel ActivityTimeLb;
    public UILabel TitleLb;
    public UILabel ContentLb;
    void Start() {
        if (AdvanceNoticeBtnObj != null) {
            AdvanceNoticeBtnObj.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.GetData(690).Name;
        }
        UIEventListener.Get(AdvanceNoticeBtnObj).onClick = Tips;
    }
    public override void Show() {
        base.Show();
        // Clears the manager's first-entry flag the first time this page is shown.
        if (DoubleActivityManger.Instance.IsFristEnterGame) {
            DoubleActivityManger.Instance.IsFristEnterGame = false;
        }
        ActivityTimeLb.text = ViSealedDB<UITextStruct>.GetData(691).Name + _tabData.startTime + "-" + _tabData.endTime;
        AdvanceNoticeBtnObj.SetActive(DoubleActivityManger.Instance.hasDoubleRewardAdvanceActivity());
        // The note holds title and content separated by '-', and only the first two pieces are
        // displayed.
        string[] messageText = _tabData.note.Split('-');
        TitleLb.text = messageText[0];
        ContentLb.text = messageText[1];
    }

    void Tips(GameObject go) {
        List<DoubleRewardProperty> list = DoubleActivityManger.Instance.AdvanceNoticeDoubleInfoList;
        // An empty advance list makes the click do nothing.
        if (list.Count > 0) {
            string sendText = ViSealedDB<UITextStruct>.GetData(449).Name + "\n" + list[0].DoubleNote + "\n" + DoubleActivityManger.Instance.getTheTime(list[0].StartTime, list[0].EndTime);
            // The resident touch-notice window is activated before its message is set.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, sendText);
        }
    }
}
