using System.Collections.Generic;

public static class CraftBattleResultSerializer
{
    public static void Append(ViOStream OS, CraftBattleResult value)
    {
    }

    public static void Append(ViOStream OS, List<CraftBattleResult> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (CraftBattleResult value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref CraftBattleResult value)
    {
    }

    public static void Read(ViIStream IS, out List<CraftBattleResult> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<CraftBattleResult>();
        for (uint i = 0; i < count; ++i)
        {
            CraftBattleResult value = new CraftBattleResult();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref CraftBattleResult value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<CraftBattleResult> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<CraftBattleResult>();
        for (uint i = 0; i < count; ++i)
        {
            CraftBattleResult value = new CraftBattleResult();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
