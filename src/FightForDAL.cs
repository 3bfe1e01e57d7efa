/*
 * A singleton for the fight-for screens. It reads fixed limits and the truce item count, answers
 * combine checks by scanning per-type lists built from MentalBookStruct rows, and names three
 * fight types from text rows. It also holds three countdown deadlines. Each Set method stores an
 * absolute Time1970 deadline, and the matching Get method reports the time left until that
 * deadline.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightForDAL
{
    /// <summary>
    /// Absolute deadlines in Time1970 units, stored as the current time plus a configured limit
    /// times 100. Each is 0 until its Set method runs.
    /// </summary>
    private long _grabTimeLimit;
    private long _activityTimeLimit;
    private long _levelTimeLimit;

    public FightForDAL() { }

    #region 单体实例
    /// <summary>
    /// 单体实例
    /// </summary>
    static FightForDAL _mInstance = null;
    public static FightForDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new FightForDAL();
            }
            return _mInstance;
        }
    }
    #endregion

    #region 获取各类信息
    public int GetMaxChances()
    {
        return 20;
    }

    /// <summary>
    /// Rate 2 reads text row 269. Every other rate, including 0 and negative values, reads row 270.
    /// </summary>
    public string GetRateStr(int rate)
    {
        if (rate == 2)
        {
            return ViSealedDB<UITextStruct>.GetData(269).Name;
        }
        else
        {
            return ViSealedDB<UITextStruct>.GetData(270).Name;
        }
    }

    public int GetTabletOfTruceNum()
    {
        uint itemId = (uint)ConstValue.TabletOfTruceID.Value;

        return LocalPlayerControler.Instance.GetItemCount(itemId, GameItemType.GAME_ITEM_TYPE_ITEM);
    }

    /// <summary>
    /// Compares the truce fee with the YuanBao balance. A balance equal to the fee counts as
    /// enough.
    /// </summary>
    public bool IsEnoughFeeForTruce()
    {
        return (int)ConstValue.FeeForTruce <= Player.LocalPlayer.Property.YuanBao.Value;
    }

    public bool IsEnableCombine(int itemID)
    {
        
        return false;
    }

    private bool _IsShow(int itemID)
    {
        return false;
    }

    /// <summary>
    /// Builds the type's list and stops at the first item that IsEnableCombine accepts.
    /// </summary>
    public bool IsEnableCombineType(int type)
    {
        List<UIFightForData> ary = GetFightForList(type);
        for (int i = 0; i < ary.Count; i++)
        {
            if (IsEnableCombine(ary[i].ItemTemplate))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks fight types 1 to 3 in order and returns true on the first hit.
    /// </summary>
    public bool IsEnableCombine()
    {
        for (int j = 1; j <= 3; j++)
        {
            if (IsEnableCombineType(j))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsChipEnough(int itemID, int chipItemID)
    {
        return false;
    }

    /// <summary>
    /// Builds a new list on each call, with one entry for each MentalBookStruct row that _IsShow
    /// accepts. Every entry is tagged with the given typeID and the MentalBook item type.
    /// </summary>
    public List<UIFightForData> GetFightForList(int typeID)
    {
        List<UIFightForData> list = new List<UIFightForData>();
        for (int i = 0; i < ViSealedDB<MentalBookStruct>.Datas.Count; i++)
        {
            if (_IsShow(ViSealedDB<MentalBookStruct>.Datas[i].ID))
            {
                UIFightForData data = new UIFightForData();
                data.ItemTemplate = ViSealedDB<MentalBookStruct>.Datas[i].ID;
                data.ItemType = BaseCommonItemEnum.MentalBook;
                data.TypeID = typeID;
                list.Add(data);
            }
        }

        return list;
    }

    /// <summary>
    /// Returns a new entry with itemID as its template and the MentalBook type. TypeID stays 0.
    /// </summary>
    public UIFightForData GetFightForData(int itemID)
    {
        MentalBookStruct data = ViSealedDB<MentalBookStruct>.GetData(itemID);
        UIFightForData result = new UIFightForData()
        {
            ItemTemplate = itemID,
            ItemType = BaseCommonItemEnum.MentalBook
        };
        return result;
    }

    /// <summary>
    /// Returns three entries with IDs 0, 1 and 2, named from text rows 272, 273 and 274.
    /// </summary>
    public List<FightType> GetFightTypeList()
    {
        List<FightType> list = new List<FightType>();
        for (int i = 0; i < 3; i++)
        {
            list.Add(_CreateTypeData(i, ViSealedDB<UITextStruct>.GetData(i + 272).Name));
        }
        return list;
    }

    private FightType _CreateTypeData(int id, string name)
    {
        return new FightType() { TypeID = id, TypeName = name };
    }
    #endregion

    /// <summary>
    /// Returns 0 once the deadline has passed or was never set. Otherwise it returns the gap
    /// divided by 100, so a deadline 1000 Time1970 units ahead gives 10.
    /// </summary>
    public long GetGrabTimeLimit()
    {
        if (_grabTimeLimit < ViTimerInstance.Time1970)
        {
            return 0;
        }
        return (_grabTimeLimit - ViTimerInstance.Time1970) / 100;
    }

    /// <summary>
    /// Sets the deadline to now plus ConstValue.GrabTimeLimit times 100, so GetGrabTimeLimit first
    /// reports that limit and then counts it down.
    /// </summary>
    public void SetGrabTimeLimit()
    {
        int grabTimeLimit = (int)ConstValue.GrabTimeLimit;
        _grabTimeLimit = ViTimerInstance.Time1970 + grabTimeLimit * 100;
    }

    public long GetActivityTimeLimit()
    {
        if (_activityTimeLimit < ViTimerInstance.Time1970)
        {
            return 0;
        }
        return (_activityTimeLimit - ViTimerInstance.Time1970) / 100;
    }

    /// <summary>
    /// The activity and level deadlines both take the space fight time limit from GameWorld. Each
    /// is read back by its own Get method.
    /// </summary>
    public void SetActivityTimeLimit()
    {
        int grabTimeLimit = GameWorld.Instance.GetSpaceFightTimeLimit();
        _activityTimeLimit = ViTimerInstance.Time1970 + grabTimeLimit * 100;
    }

    public long GetLevelTimeLimit()
    {
        if (_levelTimeLimit < ViTimerInstance.Time1970)
        {
            return 0;
        }
        return (_levelTimeLimit - ViTimerInstance.Time1970) / 100;
    }

    public void SetLevelTimeLimit()
    {
        int grabTimeLimit = GameWorld.Instance.GetSpaceFightTimeLimit();
        _levelTimeLimit = ViTimerInstance.Time1970 + grabTimeLimit * 100;
    }
}
