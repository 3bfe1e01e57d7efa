using System.Collections.Generic;

public static class WulinMasterMessageSerializer
{
    public static void Append(ViOStream OS, WulinMasterMessage value)
    {
    }

    public static void Append(ViOStream OS, List<WulinMasterMessage> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (WulinMasterMessage value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref WulinMasterMessage value)
    {
    }

    public static void Read(ViIStream IS, out List<WulinMasterMessage> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<WulinMasterMessage>();
        for (uint i = 0; i < count; ++i)
        {
            WulinMasterMessage value = new WulinMasterMessage();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref WulinMasterMessage value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<WulinMasterMessage> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<WulinMasterMessage>();
        for (uint i = 0; i < count; ++i)
        {
            WulinMasterMessage value = new WulinMasterMessage();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
