using System.Collections.Generic;

public static class AccumulateRewardDataPropertySerializer
{
    public static void Append(ViOStream OS, AccumulateRewardDataProperty value)
    {
    }

    public static void Append(ViOStream OS, List<AccumulateRewardDataProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (AccumulateRewardDataProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref AccumulateRewardDataProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<AccumulateRewardDataProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<AccumulateRewardDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            AccumulateRewardDataProperty value = new AccumulateRewardDataProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref AccumulateRewardDataProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<AccumulateRewardDataProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<AccumulateRewardDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            AccumulateRewardDataProperty value = new AccumulateRewardDataProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
