using System.Collections.Generic;

public static class SpaceNPCPropertySerializer
{
    public static void Append(ViOStream OS, SpaceNPCProperty value)
    {
    }

    public static void Append(ViOStream OS, List<SpaceNPCProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (SpaceNPCProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref SpaceNPCProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<SpaceNPCProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<SpaceNPCProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SpaceNPCProperty value = new SpaceNPCProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref SpaceNPCProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<SpaceNPCProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<SpaceNPCProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SpaceNPCProperty value = new SpaceNPCProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
