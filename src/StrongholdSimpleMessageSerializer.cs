using System.Collections.Generic;

public static class StrongholdSimpleMessageSerializer
{
    public static void Append(ViOStream OS, StrongholdSimpleMessage value)
    {
    }

    public static void Append(ViOStream OS, List<StrongholdSimpleMessage> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (StrongholdSimpleMessage value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref StrongholdSimpleMessage value)
    {
    }

    public static void Read(ViIStream IS, out List<StrongholdSimpleMessage> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<StrongholdSimpleMessage>();
        for (uint i = 0; i < count; ++i)
        {
            StrongholdSimpleMessage value = new StrongholdSimpleMessage();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref StrongholdSimpleMessage value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<StrongholdSimpleMessage> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<StrongholdSimpleMessage>();
        for (uint i = 0; i < count; ++i)
        {
            StrongholdSimpleMessage value = new StrongholdSimpleMessage();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
