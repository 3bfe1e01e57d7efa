using System.Collections.Generic;

public static class SwordTopRankMessageSerializer
{
    public static void Append(ViOStream OS, SwordTopRankMessage value)
    {
    }

    public static void Append(ViOStream OS, List<SwordTopRankMessage> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (SwordTopRankMessage value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref SwordTopRankMessage value)
    {
    }

    public static void Read(ViIStream IS, out List<SwordTopRankMessage> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<SwordTopRankMessage>();
        for (uint i = 0; i < count; ++i)
        {
            SwordTopRankMessage value = new SwordTopRankMessage();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref SwordTopRankMessage value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<SwordTopRankMessage> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<SwordTopRankMessage>();
        for (uint i = 0; i < count; ++i)
        {
            SwordTopRankMessage value = new SwordTopRankMessage();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
