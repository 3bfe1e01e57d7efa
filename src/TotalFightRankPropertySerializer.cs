using System.Collections.Generic;

public static class TotalFightRankPropertySerializer
{
    public static void Append(ViOStream OS, TotalFightRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<TotalFightRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (TotalFightRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref TotalFightRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<TotalFightRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<TotalFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            TotalFightRankProperty value = new TotalFightRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref TotalFightRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<TotalFightRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<TotalFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            TotalFightRankProperty value = new TotalFightRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
