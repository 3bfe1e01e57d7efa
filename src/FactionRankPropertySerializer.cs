using System.Collections.Generic;

public static class FactionRankPropertySerializer
{
    public static void Append(ViOStream OS, FactionRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FactionRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FactionRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FactionRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FactionRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FactionRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionRankProperty value = new FactionRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FactionRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FactionRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FactionRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionRankProperty value = new FactionRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
