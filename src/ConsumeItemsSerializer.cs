using System.Collections.Generic;

public static class ConsumeItemsSerializer
{
    public static void Append(ViOStream OS, ConsumeItems value)
    {
    }

    public static void Append(ViOStream OS, List<ConsumeItems> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ConsumeItems value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ConsumeItems value)
    {
    }

    public static void Read(ViIStream IS, out List<ConsumeItems> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ConsumeItems>();
        for (uint i = 0; i < count; ++i)
        {
            ConsumeItems value = new ConsumeItems();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ConsumeItems value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ConsumeItems> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ConsumeItems>();
        for (uint i = 0; i < count; ++i)
        {
            ConsumeItems value = new ConsumeItems();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
