using System.Collections.Generic;

public static class ArenaBattleResultPropertySerializer
{
    public static void Append(ViOStream OS, ArenaBattleResultProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ArenaBattleResultProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ArenaBattleResultProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ArenaBattleResultProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ArenaBattleResultProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ArenaBattleResultProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ArenaBattleResultProperty value = new ArenaBattleResultProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ArenaBattleResultProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ArenaBattleResultProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ArenaBattleResultProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ArenaBattleResultProperty value = new ArenaBattleResultProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
