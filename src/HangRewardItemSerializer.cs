using System.Collections.Generic;

public static class HangRewardItemSerializer
{
    public static void Append(ViOStream OS, HangRewardItem value)
    {
    }

    public static void Append(ViOStream OS, List<HangRewardItem> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (HangRewardItem value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref HangRewardItem value)
    {
    }

    public static void Read(ViIStream IS, out List<HangRewardItem> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<HangRewardItem>();
        for (uint i = 0; i < count; ++i)
        {
            HangRewardItem value = new HangRewardItem();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref HangRewardItem value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<HangRewardItem> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<HangRewardItem>();
        for (uint i = 0; i < count; ++i)
        {
            HangRewardItem value = new HangRewardItem();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
