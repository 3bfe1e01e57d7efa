using System;
using System.Collections.Generic;

public static class RobFightPlayerSerializer
{
    public static void Append(ViOStream OS, RobFightPlayer value)
    {
    }

    public static void Append(ViOStream OS, List<RobFightPlayer> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RobFightPlayer value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RobFightPlayer value)
    {
    }

    public static void Read(ViIStream IS, out List<RobFightPlayer> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RobFightPlayer>();
        for (uint i = 0; i < count; ++i)
        {
            RobFightPlayer value = new RobFightPlayer();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RobFightPlayer value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RobFightPlayer> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RobFightPlayer>();
        for (uint i = 0; i < count; ++i)
        {
            RobFightPlayer value = new RobFightPlayer();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
