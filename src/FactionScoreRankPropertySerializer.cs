using System.Collections.Generic;

public static class FactionScoreRankPropertySerializer
{
    public static void Append(ViOStream OS, FactionScoreRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FactionScoreRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FactionScoreRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FactionScoreRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FactionScoreRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FactionScoreRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionScoreRankProperty value = new FactionScoreRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FactionScoreRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FactionScoreRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FactionScoreRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionScoreRankProperty value = new FactionScoreRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
