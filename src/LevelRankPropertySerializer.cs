using System.Collections.Generic;

public static class LevelRankPropertySerializer
{
    public static void Append(ViOStream OS, LevelRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<LevelRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (LevelRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref LevelRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<LevelRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<LevelRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            LevelRankProperty value = new LevelRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref LevelRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<LevelRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<LevelRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            LevelRankProperty value = new LevelRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
