using System.Collections.Generic;

public static class MSpacePlayerPropertySerializer
{
    public static void Append(ViOStream OS, MSpacePlayerProperty value)
    {
    }

    public static void Append(ViOStream OS, List<MSpacePlayerProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (MSpacePlayerProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref MSpacePlayerProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<MSpacePlayerProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<MSpacePlayerProperty>();
        for (uint i = 0; i < count; ++i)
        {
            MSpacePlayerProperty value = new MSpacePlayerProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref MSpacePlayerProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<MSpacePlayerProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<MSpacePlayerProperty>();
        for (uint i = 0; i < count; ++i)
        {
            MSpacePlayerProperty value = new MSpacePlayerProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
