using System.Collections.Generic;

public static class RechargeRankPropertySerializer
{
    public static void Append(ViOStream OS, RechargeRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<RechargeRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RechargeRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RechargeRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<RechargeRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RechargeRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RechargeRankProperty value = new RechargeRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RechargeRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RechargeRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RechargeRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RechargeRankProperty value = new RechargeRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
