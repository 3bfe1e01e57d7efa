using System.Collections.Generic;

public static class WulinDetailRankPropertySerializer
{
    public static void Append(ViOStream OS, WulinDetailRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<WulinDetailRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (WulinDetailRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref WulinDetailRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<WulinDetailRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<WulinDetailRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WulinDetailRankProperty value = new WulinDetailRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref WulinDetailRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<WulinDetailRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<WulinDetailRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WulinDetailRankProperty value = new WulinDetailRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
