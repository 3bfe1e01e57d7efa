using System.Collections.Generic;

public static class OfflineStrongHoldPropertySerializer
{
    public static void Append(ViOStream OS, OfflineStrongHoldProperty value)
    {
    }

    public static void Append(ViOStream OS, List<OfflineStrongHoldProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (OfflineStrongHoldProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref OfflineStrongHoldProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<OfflineStrongHoldProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<OfflineStrongHoldProperty>();
        for (uint i = 0; i < count; ++i)
        {
            OfflineStrongHoldProperty value = new OfflineStrongHoldProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref OfflineStrongHoldProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<OfflineStrongHoldProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<OfflineStrongHoldProperty>();
        for (uint i = 0; i < count; ++i)
        {
            OfflineStrongHoldProperty value = new OfflineStrongHoldProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
