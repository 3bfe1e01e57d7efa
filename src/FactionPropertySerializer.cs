using System.Collections.Generic;

public static class FactionPropertySerializer
{
    public static void Append(ViOStream OS, FactionProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FactionProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FactionProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FactionProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FactionProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FactionProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionProperty value = new FactionProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FactionProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FactionProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FactionProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionProperty value = new FactionProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
