using System.Collections.Generic;

public static class StrongholdGerneralPropertySerializer
{
    public static void Append(ViOStream OS, StrongholdGerneralProperty value)
    {
    }

    public static void Append(ViOStream OS, List<StrongholdGerneralProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (StrongholdGerneralProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref StrongholdGerneralProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<StrongholdGerneralProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<StrongholdGerneralProperty>();
        for (uint i = 0; i < count; ++i)
        {
            StrongholdGerneralProperty value = new StrongholdGerneralProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref StrongholdGerneralProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<StrongholdGerneralProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<StrongholdGerneralProperty>();
        for (uint i = 0; i < count; ++i)
        {
            StrongholdGerneralProperty value = new StrongholdGerneralProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
