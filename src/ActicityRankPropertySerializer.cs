using System.Collections.Generic;

public static class ActicityRankPropertySerializer
{
    public static void Append(ViOStream OS, ActicityRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ActicityRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ActicityRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ActicityRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ActicityRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ActicityRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ActicityRankProperty value = new ActicityRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ActicityRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ActicityRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ActicityRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ActicityRankProperty value = new ActicityRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
