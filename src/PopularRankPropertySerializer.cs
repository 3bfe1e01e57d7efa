using System.Collections.Generic;

public static class PopularRankPropertySerializer
{
    public static void Append(ViOStream OS, PopularRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<PopularRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (PopularRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref PopularRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<PopularRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<PopularRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            PopularRankProperty value = new PopularRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref PopularRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<PopularRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<PopularRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            PopularRankProperty value = new PopularRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
