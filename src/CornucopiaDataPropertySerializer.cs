using System.Collections.Generic;

public static class CornucopiaDataPropertySerializer
{
    public static void Append(ViOStream OS, CornucopiaDataProperty value)
    {
    }

    public static void Append(ViOStream OS, List<CornucopiaDataProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (CornucopiaDataProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref CornucopiaDataProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<CornucopiaDataProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<CornucopiaDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CornucopiaDataProperty value = new CornucopiaDataProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref CornucopiaDataProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<CornucopiaDataProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<CornucopiaDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CornucopiaDataProperty value = new CornucopiaDataProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
