using System.Collections.Generic;

public static class ChatPropertySerializer
{
    public static void Append(ViOStream OS, ChatProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ChatProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ChatProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ChatProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ChatProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ChatProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ChatProperty value = new ChatProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ChatProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ChatProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ChatProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ChatProperty value = new ChatProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
