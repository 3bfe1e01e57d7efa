using System.Collections.Generic;

public static class DayConsumeRewardDataPropertySerializer
{
    public static void Append(ViOStream OS, DayConsumeRewardDataProperty value)
    {
    }

    public static void Append(ViOStream OS, List<DayConsumeRewardDataProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (DayConsumeRewardDataProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref DayConsumeRewardDataProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<DayConsumeRewardDataProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<DayConsumeRewardDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DayConsumeRewardDataProperty value = new DayConsumeRewardDataProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref DayConsumeRewardDataProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<DayConsumeRewardDataProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<DayConsumeRewardDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DayConsumeRewardDataProperty value = new DayConsumeRewardDataProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
