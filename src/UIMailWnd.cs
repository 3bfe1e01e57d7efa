using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;


/// <summary>
/// Window controller for the mail screen; it registers with the shared bottom bar whenever it opens
/// or shows.
/// </summary>
public class UIMailWnd : ViewController
{
    private UIMailWndComponent _comp;

    public UIMailWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    public UIMailWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
        // Open and Show both register with the bottom bar so that returning to the window restores
        // the back callback.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1240);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1240);
        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void Back()
    {
        base.Back();

    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMailWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMailWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    /// <summary>
    /// Returns an empty string when the text cannot be parsed or the mail type has no table entry.
    /// </summary>
    public string GetMainContent(string text)
    {
        string displayStr = string.Empty;
        List<string> paramList = new List<string>();
        int mailTypeID = 0;
        if (_TrySpriteMailContent(text, ref mailTypeID, ref paramList))
        {
            string[] strArry = new string[paramList.Count];
            for (int i = 0; i < strArry.Length; ++i)
            {
                strArry[i] = paramList[i];
            }
            MailStruct ms = ViSealedDB<MailStruct>.GetData(mailTypeID);
            if (ms != null)
            {
                string content = ms.Content;
                content = content.Replace("\\n", "\n");
                // Stored "\n" escape sequences become real line breaks before the parameters fill
                // the {0}, {1}... slots.
                return string.Format(content, strArry);
            }
        }
        return displayStr;
    }

    /// <summary>
    /// 尝试解析邮件字符串
    /// </summary>
    /// <param name="text"></param>
    /// <param name="mailTypeID"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    private bool _TrySpriteMailContent(string text, ref int mailTypeID, ref List<string> result)
    {

        if (string.IsNullOrEmpty(text)) return false;
        string[] splitStr = text.Split('|');
        if (splitStr.Length > 0)
        {
            mailTypeID = Convert.ToInt32(splitStr[0]);
        }
        if (splitStr.Length > 2)
            for (int i = 2; i < splitStr.Length; ++i)
                result.Add(splitStr[i]);

        return result.Count > 0;
    }

    public BattleResultRewardStruct ConvertRewardStruct(ReceiveDataRewardItemsList kReceiveDataRewardItemsList)
    {
        BattleResultRewardStruct battleResultRewardStruct = new BattleResultRewardStruct();
        battleResultRewardStruct.BattleDropPropertyList = new List<BattleDropProperty>();
        for (int index = 0; index < kReceiveDataRewardItemsList.Count; index++)
        {
            ReceiveDataRewardItems rdri = kReceiveDataRewardItemsList[index];
            // Entries with item ID 0 or lower are dropped as empty slots.
            if (rdri.ItemID.Value > 0)
            {
                BattleDropProperty bpb;
                bpb = new BattleDropProperty();
                bpb.ItemCount = rdri.ItemCount.Value;
                bpb.ItemID = rdri.ItemID.Value;
                bpb.ItemType = rdri.ItemType.Value;
                battleResultRewardStruct.BattleDropPropertyList.Add(bpb);
            }
        }
        return battleResultRewardStruct;
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public bool HaveMail()
    {
        if (LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList.Count > 0)
        {
            return true;
        }
        return false;
    }

    public bool HaveNewMail()
    {
        for (int i = 0; i < LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList.Count; i++)
        {
            ReceiveDataEmaiProperty data = LocalPlayerControler.Instance.LocalPlayer.Property.PlayerEmaiPropertyList[i].Property;
            // Only the first attachment decides whether a mail has a reward.
            bool haveReward = !(null == data.AttachItemList)
                                  && !(null == data.AttachItemList.Element0)
                                  && data.AttachItemList.Element0.ItemCount > 0;
            // A mail counts as new while unread, or while its reward is still unclaimed.
            if (data.ReadState < 1 || (haveReward && data.ReceiveState < 1))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 处理断线重连消息
    /// </summary>
    public override void OnReconnectHandle()
    {
        if (null != Comp)
        {
            Comp.AddReference();
            // After reconnecting, the next list refresh opens the top mail again.
            Comp.mFirstOpen = true;
        }
    }

}
