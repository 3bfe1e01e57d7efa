using System.Collections.Generic;

public static class NoticeMessageSerializer
{
    public static void Append(ViOStream OS, NoticeMessage value)
    {
    }

    public static void Append(ViOStream OS, List<NoticeMessage> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (NoticeMessage value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref NoticeMessage value)
    {
    }

    public static void Read(ViIStream IS, out List<NoticeMessage> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<NoticeMessage>();
        for (uint i = 0; i < count; ++i)
        {
            NoticeMessage value = new NoticeMessage();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref NoticeMessage value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<NoticeMessage> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<NoticeMessage>();
        for (uint i = 0; i < count; ++i)
        {
            NoticeMessage value = new NoticeMessage();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
