using System.Collections.Generic;

public static class SpaceRankPropertySerializer
{
    public static void Append(ViOStream OS, SpaceRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<SpaceRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (SpaceRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref SpaceRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<SpaceRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<SpaceRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SpaceRankProperty value = new SpaceRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref SpaceRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<SpaceRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<SpaceRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SpaceRankProperty value = new SpaceRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
