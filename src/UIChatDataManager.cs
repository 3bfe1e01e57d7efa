/*
 * Holds one lazily created list of chat messages, pushed at the front and read from the head. All
 * adds here go through AddChatData. It drops blacklisted senders, trims the oldest entry past
 * ChatMaxRecord, fires OnChanged and passes other players to UIChatFriendDataManager. Server
 * batches are added last to first, so their first element ends up newest. Readers filter by
 * channel and by the level saved in PlayerPrefs, and a separate timer tracks the send cooldown.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChatDataManager : ViDoubleLink3<UIChatData>
{
    private static UIChatDataManager _Instance;

    public static UIChatDataManager Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new UIChatDataManager();

            return _Instance;
        }
    }

    /// <summary>
    /// Holds a single callback, which is called after each stored message.
    /// </summary>
    public UIDelegate.Dele<UIChatData> OnChanged; //外部绑定

    public void AddChatData(ulong id, string speaker, string words, int chanelid, int level, int vip, uint heroTempleteID, ulong sendTime, ulong targetID = 0, string targerName = "")
    {
        if (BlackListPageComponent.ContainInBlackList(id))
        {
            return;
        }

        UIChatData data = new UIChatData();
        data.Init(id, heroTempleteID, speaker, words, chanelid, level, vip, sendTime, targetID, targerName);
        base.PushFront(data);

        // At most one entry is removed per add. With ChatMaxRecord 100, the 101st message pops the
        // oldest entry at the tail.
        if (Count > ConstValue.ChatMaxRecord.Value)
        {
            this.PopBack();
        }

        if (null != OnChanged)
        {
            OnChanged(data);
        }
        if (id != Player.LocalPlayerID)
        {
            UIChatFriendDataManager.Instance.AddData(id, speaker, vip, level);
        }
    }

    /// <summary>
    /// A missing key gives 0, so with no saved setting every message level passes.
    /// </summary>
    private int _GetAllowedLevel()
    {
        if (PlayerPrefs.HasKey(ViConstValueDefine.ChatFilterLevel))
        {
            return PlayerPrefs.GetInt(ViConstValueDefine.ChatFilterLevel);
        }
        return 0;
    }

    public void SetWordChatDataList(List<ChatProperty> kChatPropertyList)
    {
        for (int i = kChatPropertyList.Count - 1; i >= 0; i--)
        {
            ChatProperty kProperty = kChatPropertyList[i];

            // Entries with a ParameterID take their text from NoticeStruct, formatted with the
            // sender and receiver names. Other entries with SenderID 0 are skipped.
            if (kProperty.ParameterID > 0)
            {
                string content = ViSealedDB<NoticeStruct>.Data(kProperty.ParameterID).Name;
                content = string.Format(content, kProperty.SendName, kProperty.ReceiveName);
                Instance.AddChatData(kProperty.SenderID, kProperty.SendName, content, (int)kProperty.Channel, kProperty.Level, kProperty.VIP, kProperty.SenderTemplateID, (ulong)kProperty.ChatTime, 0, string.Empty);
            }
            else
            {
                if (kProperty.SenderID != 0)
                {
                    Instance.AddChatData(kProperty.SenderID, kProperty.SendName, kProperty.Content, (int)kProperty.Channel, kProperty.Level, kProperty.VIP, kProperty.SenderTemplateID, (ulong)kProperty.ChatTime, 0, string.Empty);
                }
            }
        }
    }

    public void SetPrivateChatDataList(List<ChatProperty> kChatPropertyList)
    {
        // Private messages are stored with targetID 0 and an empty target name.
        for (int i = kChatPropertyList.Count - 1; i >= 0; i--)
        {
            Instance.AddChatData(kChatPropertyList[i].SenderID, kChatPropertyList[i].SendName, kChatPropertyList[i].Content,
                (int)kChatPropertyList[i].Channel, kChatPropertyList[i].Level, kChatPropertyList[i].VIP, kChatPropertyList[i].SenderTemplateID, (ulong)kChatPropertyList[i].ChatTime, 0, string.Empty);
        }
    }

    public void ClearChatData()
    {
        this.Clear();
    }
    /// <summary>
    /// Appends to the caller's list without clearing it, newest first. It keeps messages of the
    /// given channel whose level is at least the saved level.
    /// </summary>
    public void GetChatDataList(int channelID, ref List<UIChatData> list)
    {
        int level = _GetAllowedLevel();
        ViDoubleLinkNode3<UIChatData> node = this.GetHead();

        while (!this.IsEnd(node))
        {
            if (node.Data.Level >= level && channelID == node.Data.ChanelID)
            {
                list.Add(node.Data);
            }
            ViDoubleLink3<UIChatData>.Next(ref node);
        }
    }

    public string GetLastWord()
    {
        // Because of PushFront, the head is the newest entry.
        ViDoubleLinkNode3<UIChatData> node = GetHead();

        if (!IsEnd(node))
        {
            return node.Data.Content;
        }

        return string.Empty;
    }

    /// <summary>
    /// Takes up to count non-blacklisted messages, starting from the newest. Insert(0) reverses
    /// them, so the list ends oldest first.
    /// </summary>
    public void GetLastWords(int count, ref List<UIChatData> list)
    {
        int index = 0;
        ViDoubleLinkNode3<UIChatData> node = this.GetHead();

        while (index < count && !this.IsEnd(node))
        {
            if (BlackListPageComponent.ContainInBlackList(node.Data.ID))
            {

            }
            else
            {
                index++;
                list.Insert(0, node.Data);
            }
            ViDoubleLink3<UIChatData>.Next(ref node);
        }
    }

    /// <summary>
    /// Keeps only the latest count messages and re-adds them oldest first, so the newest is back at
    /// the head. Re-added messages lose their target data, and each one fires OnChanged.
    /// </summary>
    public void SortLastWordsChat(int count)
    {
        List<UIChatData> list = new List<UIChatData>();
        GetLastWords(count, ref list);
        list.Sort(SortNum);

        Instance.Clear();
        for (int i = list.Count - 1; i >= 0; i--)
        {
            Instance.AddChatData(list[i].ID, list[i].Speaker, list[i].Content, list[i].ChanelID, list[i].Level, list[i].VIP, list[i].HeroTempleteID, list[i].SendTime, 0, string.Empty);
        }
    }

    /// <summary>
    /// Puts the newer SendTime first; equal times compare as 0.
    /// </summary>
    private int SortNum(UIChatData a, UIChatData b)
    {
        int result = 0;

        if (a.SendTime > b.SendTime)
        {
            result = -1;
        }
        else if (b.SendTime > a.SendTime)
        {
            result = 1;
        }

        return result;
    }

    private float _cdTime;

    public void ResetCDTime()
    {
        this._cdTime = 0;
    }

    public void UpdateCDTime(float deltaTime)
    {
        this._cdTime += deltaTime;
    }

    /// <summary>
    /// True once the time added through UpdateCDTime since the last ResetCDTime exceeds
    /// ChatWordCDTime. With a limit of 5 and updates summing to 5.2, it returns true.
    /// </summary>
    public bool IsCoolDown()
    {
        return this._cdTime > ConstValue.ChatWordCDTime;
    }



    /// <summary>
    /// True whenever any message is stored; no read state is kept.
    /// </summary>
    public bool IsHaveDataNotRead()
    {
        return this.Count != 0;
    }
}
