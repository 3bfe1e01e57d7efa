using System.Collections.Generic;

public static class TurntableRankPropertySerializer
{
    public static void Append(ViOStream OS, TurntableRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<TurntableRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (TurntableRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref TurntableRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<TurntableRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<TurntableRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            TurntableRankProperty value = new TurntableRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref TurntableRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<TurntableRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<TurntableRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            TurntableRankProperty value = new TurntableRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
