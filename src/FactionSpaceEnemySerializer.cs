using System.Collections.Generic;

public static class FactionSpaceEnemySerializer
{
    public static void Append(ViOStream OS, FactionSpaceEnemy value)
    {
    }

    public static void Append(ViOStream OS, List<FactionSpaceEnemy> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FactionSpaceEnemy value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FactionSpaceEnemy value)
    {
    }

    public static void Read(ViIStream IS, out List<FactionSpaceEnemy> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FactionSpaceEnemy>();
        for (uint i = 0; i < count; ++i)
        {
            FactionSpaceEnemy value = new FactionSpaceEnemy();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FactionSpaceEnemy value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FactionSpaceEnemy> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FactionSpaceEnemy>();
        for (uint i = 0; i < count; ++i)
        {
            FactionSpaceEnemy value = new FactionSpaceEnemy();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
