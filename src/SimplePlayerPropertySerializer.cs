using System.Collections.Generic;

public static class SimplePlayerPropertySerializer
{
    public static void Append(ViOStream OS, SimplePlayerProperty value)
    {
    }

    public static void Append(ViOStream OS, List<SimplePlayerProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (SimplePlayerProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref SimplePlayerProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<SimplePlayerProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<SimplePlayerProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SimplePlayerProperty value = new SimplePlayerProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref SimplePlayerProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<SimplePlayerProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<SimplePlayerProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SimplePlayerProperty value = new SimplePlayerProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
