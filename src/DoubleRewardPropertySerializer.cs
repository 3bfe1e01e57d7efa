using System.Collections.Generic;

public static class DoubleRewardPropertySerializer
{
    public static void Append(ViOStream OS, DoubleRewardProperty value)
    {
    }

    public static void Append(ViOStream OS, List<DoubleRewardProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (DoubleRewardProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref DoubleRewardProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<DoubleRewardProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<DoubleRewardProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DoubleRewardProperty value = new DoubleRewardProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref DoubleRewardProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<DoubleRewardProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<DoubleRewardProperty>();
        for (uint i = 0; i < count; ++i)
        {
            DoubleRewardProperty value = new DoubleRewardProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
