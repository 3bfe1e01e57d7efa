using System.Collections.Generic;

public static class FactionSpaceRankPropertySerializer
{
    public static void Append(ViOStream OS, FactionSpaceRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FactionSpaceRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FactionSpaceRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FactionSpaceRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FactionSpaceRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FactionSpaceRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionSpaceRankProperty value = new FactionSpaceRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FactionSpaceRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FactionSpaceRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FactionSpaceRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionSpaceRankProperty value = new FactionSpaceRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
