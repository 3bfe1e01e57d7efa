using System.Collections.Generic;

public static class WulinMasterRankPropertySerializer
{
    public static void Append(ViOStream OS, WulinMasterRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<WulinMasterRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (WulinMasterRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref WulinMasterRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<WulinMasterRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<WulinMasterRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WulinMasterRankProperty value = new WulinMasterRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref WulinMasterRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<WulinMasterRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<WulinMasterRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WulinMasterRankProperty value = new WulinMasterRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
