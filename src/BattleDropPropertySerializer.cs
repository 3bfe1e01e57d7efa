using System.Collections.Generic;

public static class BattleDropPropertySerializer
{
    public static void Append(ViOStream OS, BattleDropProperty value)
    {
    }

    public static void Append(ViOStream OS, List<BattleDropProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (BattleDropProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref BattleDropProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<BattleDropProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<BattleDropProperty>();
        for (uint i = 0; i < count; ++i)
        {
            BattleDropProperty value = new BattleDropProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref BattleDropProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<BattleDropProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<BattleDropProperty>();
        for (uint i = 0; i < count; ++i)
        {
            BattleDropProperty value = new BattleDropProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
