using System.Collections.Generic;

public static class WudaoFightRankPropertySerializer
{
    public static void Append(ViOStream OS, WudaoFightRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<WudaoFightRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (WudaoFightRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref WudaoFightRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<WudaoFightRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<WudaoFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WudaoFightRankProperty value = new WudaoFightRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref WudaoFightRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<WudaoFightRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<WudaoFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WudaoFightRankProperty value = new WudaoFightRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
