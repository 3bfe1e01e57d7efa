using System.Collections.Generic;

public static class RechargeShopPropertySerializer
{
    public static void Append(ViOStream OS, RechargeShopProperty value)
    {
    }

    public static void Append(ViOStream OS, List<RechargeShopProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RechargeShopProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RechargeShopProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<RechargeShopProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RechargeShopProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RechargeShopProperty value = new RechargeShopProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RechargeShopProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RechargeShopProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RechargeShopProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RechargeShopProperty value = new RechargeShopProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
