using System.Collections.Generic;

public static class ServantInPlayerPropertySerializer
{
    public static void Append(ViOStream OS, ServantInPlayerProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ServantInPlayerProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ServantInPlayerProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ServantInPlayerProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ServantInPlayerProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ServantInPlayerProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ServantInPlayerProperty value = new ServantInPlayerProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ServantInPlayerProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ServantInPlayerProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ServantInPlayerProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ServantInPlayerProperty value = new ServantInPlayerProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
