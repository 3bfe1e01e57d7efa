using System.Collections.Generic;

public static class MSpaceSwordsmanInfoSerializer
{
    public static void Append(ViOStream OS, MSpaceSwordsmanInfo value)
    {
    }

    public static void Append(ViOStream OS, List<MSpaceSwordsmanInfo> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (MSpaceSwordsmanInfo value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref MSpaceSwordsmanInfo value)
    {
    }

    public static void Read(ViIStream IS, out List<MSpaceSwordsmanInfo> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<MSpaceSwordsmanInfo>();
        for (uint i = 0; i < count; ++i)
        {
            MSpaceSwordsmanInfo value = new MSpaceSwordsmanInfo();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref MSpaceSwordsmanInfo value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<MSpaceSwordsmanInfo> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<MSpaceSwordsmanInfo>();
        for (uint i = 0; i < count; ++i)
        {
            MSpaceSwordsmanInfo value = new MSpaceSwordsmanInfo();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
