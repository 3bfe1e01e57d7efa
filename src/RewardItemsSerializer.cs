using System.Collections.Generic;

public static class RewardItemsSerializer
{
    public static void Append(ViOStream OS, RewardItems value)
    {
    }

    public static void Append(ViOStream OS, List<RewardItems> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RewardItems value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RewardItems value)
    {
    }

    public static void Read(ViIStream IS, out List<RewardItems> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RewardItems>();
        for (uint i = 0; i < count; ++i)
        {
            RewardItems value = new RewardItems();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RewardItems value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RewardItems> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RewardItems>();
        for (uint i = 0; i < count; ++i)
        {
            RewardItems value = new RewardItems();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
