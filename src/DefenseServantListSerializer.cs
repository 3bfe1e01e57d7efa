using System;
using System.Collections.Generic;

public static class DefenseServantListSerializer
{
    public static void Append(ViOStream OS, DefenseServantList value)
    {
    }

    public static void Append(ViOStream OS, List<DefenseServantList> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (DefenseServantList value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref DefenseServantList value)
    {
    }

    public static void Read(ViIStream IS, out List<DefenseServantList> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<DefenseServantList>();
        for (uint i = 0; i < count; ++i)
        {
            DefenseServantList value = new DefenseServantList();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref DefenseServantList value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<DefenseServantList> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<DefenseServantList>();
        for (uint i = 0; i < count; ++i)
        {
            DefenseServantList value = new DefenseServantList();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
