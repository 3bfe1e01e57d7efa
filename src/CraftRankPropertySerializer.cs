using System.Collections.Generic;

public static class CraftRankPropertySerializer
{
    public static void Append(ViOStream OS, CraftRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<CraftRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (CraftRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref CraftRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<CraftRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<CraftRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CraftRankProperty value = new CraftRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref CraftRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<CraftRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<CraftRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CraftRankProperty value = new CraftRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
