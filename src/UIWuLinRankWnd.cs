/*
 * Controls the ranking window. It registers the window with the main bottom bar when it opens or
 * shows, and removes it again on close. It finds or attaches the UIWuLinRankWndComponent under the
 * "Anchors" child and forwards rank-type changes and reconnects to it. It also maps rank types and
 * weekdays to display text, and opens the servant view with a hero list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIWuLinRankWnd : ViewController {

    /// <summary>
    /// The values appear to be shared with UIWuLinCompetitionRankItemComponent.SetData, which
    /// chooses its score heading from them.
    /// </summary>
    public enum GameWuLinRankTypeEnum
    {
        GAME_RANK_TYPE_TODAY_SCORE = 0,       //今日积分榜
        GAME_RANK_TYPE_TODAY_COMPETITION = 1, //今日竞技榜
        GAME_RANK_TYPE_TOTAL_SCORE = 2,       //总积分榜
        GAME_RANK_TYPE_TOMORROW_SCORE = 3,    //明日积分榜
    }

    //武林详情数据缓存
    public uint CurrentDayWulinDetailID = 0;
    /// <summary>
    /// Stays null until AddReference runs. SetData and OnReconnectHandle check for null, but
    /// _OnCloseCallBack does not.
    /// </summary>
    UIWuLinRankWndComponent _comp;

    public UIWuLinRankWndComponent Comp
    {
        get { return _comp; }
    }

    public UIWuLinRankWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : 
        base(model, wndName, prefabName)
    {

    }

    /// <summary>
    /// Open and Show both register with the bottom bar, passing _OnCloseCallBack, so closing from
    /// the bar runs the component's back-button handler.
    /// </summary>
    public override void Open()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 51000);
        base.Open();
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 51000);
        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void AddReference()
    {
        // Uses the component already on "Anchors" if there is one. Otherwise it adds one, so a sub
        // panel is always registered.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWuLinRankWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWuLinRankWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(GameWuLinRankTypeEnum rankType)
    {
        if (_comp != null)
        {
            _comp.SetData(rankType);
        }
    }

    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }
        
    /// <summary>
    /// Returns an empty string for any value outside the four defined types.
    /// </summary>
    public string RankTypeName(GameWuLinRankTypeEnum viewType)
    {
        string rankName = string.Empty;
        switch (viewType)
        {
            case GameWuLinRankTypeEnum.GAME_RANK_TYPE_TODAY_SCORE:
                rankName = ViSealedDB<UITextStruct>.Data(51002).Name;
                break;
            case GameWuLinRankTypeEnum.GAME_RANK_TYPE_TODAY_COMPETITION:
                rankName = ViSealedDB<UITextStruct>.Data(51003).Name;
                break;
            case GameWuLinRankTypeEnum.GAME_RANK_TYPE_TOTAL_SCORE:
                rankName = ViSealedDB<UITextStruct>.Data(51010).Name;
                break;
            case GameWuLinRankTypeEnum.GAME_RANK_TYPE_TOMORROW_SCORE:
                rankName = ViSealedDB<UITextStruct>.Data(51035).Name;
                break;
            default:
                break;
        }
        return rankName;
    }
    

    string RefreshTabName(bool isToday)
    {
        string tabName = string.Empty;
        // DayOfWeek runs from Sunday = 0 to Saturday = 6, and the switch below follows that
        // numbering.
        int day = (int)ViTimerInstance.ServerDateTime().DayOfWeek;
        int needday = day;
        if (isToday)
        {
            needday = day;
        }
        else
        {
            // Tomorrow wraps around the week. On Saturday, 6 + 1 = 7, which is above 6, so it
            // becomes 0 and the Sunday text 51009 is used.
            needday = day + 1;
            if (needday > 6)
            {
                needday = 0;
            }
        }       
        switch (needday)
        {
            case 1:
                tabName = ViSealedDB<UITextStruct>.Data(51003).Name;
                break;
            case 2:
                tabName = ViSealedDB<UITextStruct>.Data(51004).Name ;
                break;
            case 3:
                tabName = ViSealedDB<UITextStruct>.Data(51005).Name;
                break;
            case 4:
                tabName = ViSealedDB<UITextStruct>.Data(51006).Name;
                break;
            case 5:
                tabName = ViSealedDB<UITextStruct>.Data(51007).Name;
                break;
            case 6:
                tabName = ViSealedDB<UITextStruct>.Data(51008).Name;
                break;
            case 0:
                tabName = ViSealedDB<UITextStruct>.Data(51009).Name;
                break;
            default:
                break;
        }
        return tabName;
    }

    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        // Switches to the servant view first, then passes it the list through its shared instance.
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList);
    }


    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        if (_comp != null)
        {
            _comp.ReconnectHandle();
        }
    }

    public void RequestWuLinMasterStartInfo()
    {
        // 点击获取NPC信息
        PlayerCellInvoker.PlayerRequestWulinDetailID(Player.LocalPlayer);
        // Sets a flag on the main window right after the request is sent, without waiting for a
        // reply.
        AllWndInstance.Instance.MainWndInstance.IsShowWuLinMasterBtn= true;
    }
		
}
