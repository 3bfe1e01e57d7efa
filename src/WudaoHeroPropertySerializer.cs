using System.Collections.Generic;

public static class WudaoHeroPropertySerializer
{
    public static void Append(ViOStream OS, WudaoHeroProperty value)
    {
    }

    public static void Append(ViOStream OS, List<WudaoHeroProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (WudaoHeroProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref WudaoHeroProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<WudaoHeroProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<WudaoHeroProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WudaoHeroProperty value = new WudaoHeroProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref WudaoHeroProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<WudaoHeroProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<WudaoHeroProperty>();
        for (uint i = 0; i < count; ++i)
        {
            WudaoHeroProperty value = new WudaoHeroProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
