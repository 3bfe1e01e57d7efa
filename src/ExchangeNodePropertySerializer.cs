using System.Collections.Generic;

public static class ExchangeNodePropertySerializer
{
    public static void Append(ViOStream OS, ExchangeNodeProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ExchangeNodeProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ExchangeNodeProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ExchangeNodeProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ExchangeNodeProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ExchangeNodeProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ExchangeNodeProperty value = new ExchangeNodeProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ExchangeNodeProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ExchangeNodeProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ExchangeNodeProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ExchangeNodeProperty value = new ExchangeNodeProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
