using System.Collections.Generic;

public static class CreateRolePropertySerializer
{
    public static void Append(ViOStream OS, CreateRoleProperty value)
    {
    }

    public static void Append(ViOStream OS, List<CreateRoleProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (CreateRoleProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref CreateRoleProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<CreateRoleProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<CreateRoleProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CreateRoleProperty value = new CreateRoleProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref CreateRoleProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<CreateRoleProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<CreateRoleProperty>();
        for (uint i = 0; i < count; ++i)
        {
            CreateRoleProperty value = new CreateRoleProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
