using System.Collections.Generic;

public static class FriendRelationPropertySerializer
{
    public static void Append(ViOStream OS, FriendRelationProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FriendRelationProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FriendRelationProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FriendRelationProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FriendRelationProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FriendRelationProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FriendRelationProperty value = new FriendRelationProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FriendRelationProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FriendRelationProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FriendRelationProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FriendRelationProperty value = new FriendRelationProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
