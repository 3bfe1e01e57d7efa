using System.Collections.Generic;

public static class TurntableDataPropertySerializer
{
    public static void Append(ViOStream OS, TurntableDataProperty value)
    {
    }

    public static void Append(ViOStream OS, List<TurntableDataProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (TurntableDataProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref TurntableDataProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<TurntableDataProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<TurntableDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            TurntableDataProperty value = new TurntableDataProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref TurntableDataProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<TurntableDataProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<TurntableDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            TurntableDataProperty value = new TurntableDataProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
