using System.Collections.Generic;

public static class RoundFightTargetMessageSerializer
{
    public static void Append(ViOStream OS, RoundFightTargetMessage value)
    {
    }

    public static void Append(ViOStream OS, List<RoundFightTargetMessage> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RoundFightTargetMessage value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RoundFightTargetMessage value)
    {
    }

    public static void Read(ViIStream IS, out List<RoundFightTargetMessage> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RoundFightTargetMessage>();
        for (uint i = 0; i < count; ++i)
        {
            RoundFightTargetMessage value = new RoundFightTargetMessage();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RoundFightTargetMessage value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RoundFightTargetMessage> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RoundFightTargetMessage>();
        for (uint i = 0; i < count; ++i)
        {
            RoundFightTargetMessage value = new RoundFightTargetMessage();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
