using System.Collections.Generic;

public static class RoundFightRankPropertySerializer
{
    public static void Append(ViOStream OS, RoundFightRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<RoundFightRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RoundFightRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RoundFightRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<RoundFightRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RoundFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RoundFightRankProperty value = new RoundFightRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RoundFightRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RoundFightRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RoundFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RoundFightRankProperty value = new RoundFightRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
