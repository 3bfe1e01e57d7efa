using System.Collections.Generic;

public static class ClearSpaceResultPropertySerializer
{
    public static void Append(ViOStream OS, ClearSpaceResultProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ClearSpaceResultProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ClearSpaceResultProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ClearSpaceResultProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ClearSpaceResultProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ClearSpaceResultProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ClearSpaceResultProperty value = new ClearSpaceResultProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ClearSpaceResultProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ClearSpaceResultProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ClearSpaceResultProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ClearSpaceResultProperty value = new ClearSpaceResultProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
