using System.Collections.Generic;

public static class FactionMemberPropertySerializer
{
    public static void Append(ViOStream OS, FactionMemberProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FactionMemberProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FactionMemberProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FactionMemberProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FactionMemberProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FactionMemberProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionMemberProperty value = new FactionMemberProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FactionMemberProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FactionMemberProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FactionMemberProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionMemberProperty value = new FactionMemberProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
