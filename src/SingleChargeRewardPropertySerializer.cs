using System.Collections.Generic;

public static class SingleChargeRewardPropertySerializer
{
    public static void Append(ViOStream OS, SingleChargeRewardProperty value)
    {
    }

    public static void Append(ViOStream OS, List<SingleChargeRewardProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (SingleChargeRewardProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref SingleChargeRewardProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<SingleChargeRewardProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<SingleChargeRewardProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SingleChargeRewardProperty value = new SingleChargeRewardProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref SingleChargeRewardProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<SingleChargeRewardProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<SingleChargeRewardProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SingleChargeRewardProperty value = new SingleChargeRewardProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
