using System.Collections.Generic;

public static class StrongholdPropertySerializer
{
    public static void Append(ViOStream OS, StrongholdProperty value)
    {
    }

    public static void Append(ViOStream OS, List<StrongholdProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (StrongholdProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref StrongholdProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<StrongholdProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<StrongholdProperty>();
        for (uint i = 0; i < count; ++i)
        {
            StrongholdProperty value = new StrongholdProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref StrongholdProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<StrongholdProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<StrongholdProperty>();
        for (uint i = 0; i < count; ++i)
        {
            StrongholdProperty value = new StrongholdProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
