using System.Collections.Generic;

public static class BattleSpaceResultSerializer
{
    public static void Append(ViOStream OS, BattleSpaceResult value)
    {
    }

    public static void Append(ViOStream OS, List<BattleSpaceResult> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (BattleSpaceResult value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref BattleSpaceResult value)
    {
    }

    public static void Read(ViIStream IS, out List<BattleSpaceResult> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<BattleSpaceResult>();
        for (uint i = 0; i < count; ++i)
        {
            BattleSpaceResult value = new BattleSpaceResult();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref BattleSpaceResult value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<BattleSpaceResult> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<BattleSpaceResult>();
        for (uint i = 0; i < count; ++i)
        {
            BattleSpaceResult value = new BattleSpaceResult();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
