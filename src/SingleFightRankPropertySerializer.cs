using System.Collections.Generic;

public static class SingleFightRankPropertySerializer
{
    public static void Append(ViOStream OS, SingleFightRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<SingleFightRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (SingleFightRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref SingleFightRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<SingleFightRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<SingleFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SingleFightRankProperty value = new SingleFightRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref SingleFightRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<SingleFightRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<SingleFightRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SingleFightRankProperty value = new SingleFightRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
