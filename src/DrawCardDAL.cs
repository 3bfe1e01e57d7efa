/*
 * A singleton that answers draw card questions from the local player's DropItemPropertyList, which
 * is keyed by ViStreamUInt32. Free chances and cooldowns are looked up by the lottery's DropType,
 * the welfare count by the lottery ID. IsEnableFreeBuy walks every entry and turns each DropTypeID
 * back into a DrawCardItemData through _GetData, so that the draw card window and the cooldown can
 * be checked.
 */
using UnityEngine;
using System.Collections.Generic;


public class DrawCardDAL
{
    /// <summary>
    /// A lottery's draw kind (LotteryStruct.DropType): 1 is paid with friend points, 2 to 4 each
    /// have their own draw ticket.
    /// </summary>
    public enum DropType
    {
        DropType_FRIEND = 1,
        DropType_HERO = 2,
        DropType_EQUIP = 3,
        DropType_ROLE = 4,
    }

    private static DrawCardDAL _Instance;
    public DrawCardDAL() { }
    public static DrawCardDAL Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new DrawCardDAL();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Returns 0 when no entry comes back for the item's DropType.
    /// </summary>
    public int GetRemainFreeChances(DrawCardItemData item)
    {
        ViStreamUInt32 index = new ViStreamUInt32((uint)item.DropType);
        ReceiveDataDropItemProperty drop = new ReceiveDataDropItemProperty();
        Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(index, out drop);
        if (drop == null)
        {
            return 0;
        }

        return drop.LeftFreeCount.Value;
    }


    /// <summary>
    /// Copies selected LotteryStruct columns into a new DrawCardItemData. FreeNum, Cost, State and
    /// the other fields stay 0. The row for type must exist, because data is read without a check.
    /// </summary>
    private DrawCardItemData _GetData(int type)
    {
        DrawCardItemData item = new DrawCardItemData();
        LotteryStruct data = ViSealedDB<LotteryStruct>.Data(type);

        item.ID = data.ID;
        item.DropType = data.DropType;
        item.Item = data.BuyItemID;
        item.MultipleCost = data.MultipleCost;
        item.Name = data.Name;
        item.Note = data.Note;
        item.Note2 = data.Note2;


        return item;
    }

    /// <summary>
    /// Unlike the other lookups, this one is keyed by the lottery ID rather than DropType. It
    /// returns the entry's LeftCount, or 0 when there is no entry.
    /// </summary>
    public int GetLeftNeedCountToGetWealfum(DrawCardItemData item)
    {
        uint iGiftKeyId = (uint)item.ID;
        ViStreamUInt32 index = new ViStreamUInt32(iGiftKeyId);
        ReceiveDataDropItemProperty drop = new ReceiveDataDropItemProperty();
        Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(index, out drop);
        if (drop == null)
        {
            return 0;
        }

        return drop.LeftCount.Value;
    }

    /// <summary>
    /// Returns true at the first entry whose draw kind is open in the draw card window, that has at
    /// least one free draw left and that has no cooldown remaining. It returns false when no entry
    /// qualifies, including when the list is empty.
    /// </summary>
    public bool IsEnableFreeBuy()
    {
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataDropItemProperty>> kv in Player.LocalPlayer.Property.DropItemPropertyList.Array)
        {
            ReceiveDataDropItemProperty drop = kv.Value.Property;
            DrawCardItemData item = _GetData((int)drop.DropTypeID);
            

            //判断扭蛋抽卡类型
            if (AllWndInstance.Instance.DrawCardWndInstance.IsCardOpen(item.DropType) && drop.LeftFreeCount.Value > 0 && GetCDLength(_GetData((int)drop.DropTypeID)) <= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the raw NextRecoverTime for the item's DropType, in the same units as
    /// ViTimerInstance.ServerTime, or 0 when there is no entry.
    /// </summary>
    public ulong GetLeftCDTime(DrawCardItemData item)
    {
        ReceiveDataDropItemProperty drop;
        Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32((uint)item.DropType), out drop);
        if (drop == null)
        {
            return 0;
        }
        return drop.NextRecoverTime.Value;
    }

    /// <summary>
    /// Both times are divided by 100 before they are subtracted, so the result counts units of 100
    /// server ticks. For example, a recover time of 250000 and a current time of 240050 give 2500 -
    /// 2400 = 100. The result is 0 once the recover time is reached or when there is no entry.
    /// </summary>
    public int GetCDLength(DrawCardItemData item)
    {
        ulong recoverTime = GetLeftCDTime(item) / 100;
        ulong timeNow = ViTimerInstance.ServerTime / 100;
        int leftTime = 0;
        if (timeNow < recoverTime)
        {
            leftTime = (int)(recoverTime - timeNow);
        }
        return leftTime;
    }


}
