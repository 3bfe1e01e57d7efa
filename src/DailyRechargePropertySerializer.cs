using System.Collections.Generic;

public static class DailyRechargePropertySerializer
{
    public static void Append(ViOStream OS, DailyRechargeProperty value)
    {
    }

    public static void Append(ViOStream OS, List<DailyRechargeProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (DailyRechargeProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref DailyRechargeProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<DailyRechargeProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<DailyRechargeProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DailyRechargeProperty value = new DailyRechargeProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref DailyRechargeProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<DailyRechargeProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<DailyRechargeProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DailyRechargeProperty value = new DailyRechargeProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
