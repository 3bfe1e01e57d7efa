using System.Collections.Generic;

public static class DayChargeRewardDataPropertySerializer
{
    public static void Append(ViOStream OS, DayChargeRewardDataProperty value)
    {
    }

    public static void Append(ViOStream OS, List<DayChargeRewardDataProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (DayChargeRewardDataProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref DayChargeRewardDataProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<DayChargeRewardDataProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<DayChargeRewardDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DayChargeRewardDataProperty value = new DayChargeRewardDataProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref DayChargeRewardDataProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<DayChargeRewardDataProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<DayChargeRewardDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DayChargeRewardDataProperty value = new DayChargeRewardDataProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
