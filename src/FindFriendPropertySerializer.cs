using System.Collections.Generic;

public static class FindFriendPropertySerializer
{
    public static void Append(ViOStream OS, FindFriendProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FindFriendProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FindFriendProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FindFriendProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FindFriendProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FindFriendProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FindFriendProperty value = new FindFriendProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FindFriendProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FindFriendProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FindFriendProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FindFriendProperty value = new FindFriendProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
