using System.Collections.Generic;

public static class DaliyRechargeLevelSerializer
{
    public static void Append(ViOStream OS, DaliyRechargeLevel value)
    {
    }

    public static void Append(ViOStream OS, List<DaliyRechargeLevel> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (DaliyRechargeLevel value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref DaliyRechargeLevel value)
    {
    }

    public static void Read(ViIStream IS, out List<DaliyRechargeLevel> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<DaliyRechargeLevel>();
        for (uint i = 0; i < count; ++i)
        {
            DaliyRechargeLevel value = new DaliyRechargeLevel();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref DaliyRechargeLevel value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<DaliyRechargeLevel> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<DaliyRechargeLevel>();
        for (uint i = 0; i < count; ++i)
        {
            DaliyRechargeLevel value = new DaliyRechargeLevel();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
