using System;
using System.Collections.Generic;

public static class ExtraStrongholdInfoSerializer
{
    public static void Append(ViOStream OS, ExtraStrongholdInfo value)
    {
    }

    public static void Append(ViOStream OS, List<ExtraStrongholdInfo> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ExtraStrongholdInfo value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ExtraStrongholdInfo value)
    {
    }

    public static void Read(ViIStream IS, out List<ExtraStrongholdInfo> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ExtraStrongholdInfo>();
        for (uint i = 0; i < count; ++i)
        {
            ExtraStrongholdInfo value = new ExtraStrongholdInfo();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ExtraStrongholdInfo value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ExtraStrongholdInfo> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ExtraStrongholdInfo>();
        for (uint i = 0; i < count; ++i)
        {
            ExtraStrongholdInfo value = new ExtraStrongholdInfo();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
