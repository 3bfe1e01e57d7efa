using System.Collections.Generic;

public static class WBossOnceMaxHarmRankPropertySerializer
{
    public static void Append(ViOStream OS, WBossOnceMaxHarmRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<WBossOnceMaxHarmRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (WBossOnceMaxHarmRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref WBossOnceMaxHarmRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<WBossOnceMaxHarmRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<WBossOnceMaxHarmRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WBossOnceMaxHarmRankProperty value = new WBossOnceMaxHarmRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref WBossOnceMaxHarmRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<WBossOnceMaxHarmRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<WBossOnceMaxHarmRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WBossOnceMaxHarmRankProperty value = new WBossOnceMaxHarmRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
