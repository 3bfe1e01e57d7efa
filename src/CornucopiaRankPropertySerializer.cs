using System.Collections.Generic;

public static class CornucopiaRankPropertySerializer
{
    public static void Append(ViOStream OS, CornucopiaRankProperty value)
    {
    }

    public static void Append(ViOStream OS, List<CornucopiaRankProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (CornucopiaRankProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref CornucopiaRankProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<CornucopiaRankProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<CornucopiaRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CornucopiaRankProperty value = new CornucopiaRankProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref CornucopiaRankProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<CornucopiaRankProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<CornucopiaRankProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CornucopiaRankProperty value = new CornucopiaRankProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
