using System.Collections.Generic;

public static class ActivityBattleResultSerializer
{
    public static void Append(ViOStream OS, ActivityBattleResult value)
    {
    }

    public static void Append(ViOStream OS, List<ActivityBattleResult> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ActivityBattleResult value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ActivityBattleResult value)
    {
    }

    public static void Read(ViIStream IS, out List<ActivityBattleResult> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ActivityBattleResult>();
        for (uint i = 0; i < count; ++i)
        {
            ActivityBattleResult value = new ActivityBattleResult();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ActivityBattleResult value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ActivityBattleResult> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ActivityBattleResult>();
        for (uint i = 0; i < count; ++i)
        {
            ActivityBattleResult value = new ActivityBattleResult();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
