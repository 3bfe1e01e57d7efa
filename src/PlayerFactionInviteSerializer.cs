using System;
using System.Collections.Generic;

public static class PlayerFactionInviteSerializer
{
    public static void Append(ViOStream OS, PlayerFactionInvite value)
    {
    }

    public static void Append(ViOStream OS, List<PlayerFactionInvite> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (PlayerFactionInvite value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref PlayerFactionInvite value)
    {
    }

    public static void Read(ViIStream IS, out List<PlayerFactionInvite> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<PlayerFactionInvite>();
        for (uint i = 0; i < count; ++i)
        {
            PlayerFactionInvite value = new PlayerFactionInvite();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref PlayerFactionInvite value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<PlayerFactionInvite> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<PlayerFactionInvite>();
        for (uint i = 0; i < count; ++i)
        {
            PlayerFactionInvite value = new PlayerFactionInvite();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
