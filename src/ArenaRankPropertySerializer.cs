using System.Collections.Generic;

public static class ArenaRankPropertySerializer
{
    public static void Append(ViOStream OS, ArenaRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ArenaRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ArenaRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ArenaRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ArenaRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ArenaRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ArenaRankProperty value = new ArenaRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ArenaRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ArenaRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ArenaRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ArenaRankProperty value = new ArenaRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
