using System.Collections.Generic;

public static class FriendSkillListSerializer
{
    public static void Append(ViOStream OS, FriendSkillList value)
    {
    }

    public static void Append(ViOStream OS, List<FriendSkillList> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FriendSkillList value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FriendSkillList value)
    {
    }

    public static void Read(ViIStream IS, out List<FriendSkillList> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FriendSkillList>();
        for (uint i = 0; i < count; ++i)
        {
            FriendSkillList value = new FriendSkillList();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FriendSkillList value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FriendSkillList> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FriendSkillList>();
        for (uint i = 0; i < count; ++i)
        {
            FriendSkillList value = new FriendSkillList();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
