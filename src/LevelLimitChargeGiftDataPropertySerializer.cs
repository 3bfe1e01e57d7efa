using System.Collections.Generic;

public static class LevelLimitChargeGiftDataPropertySerializer
{
    public static void Append(ViOStream OS, LevelLimitChargeGiftDataProperty value)
    {
    }

    public static void Append(ViOStream OS, List<LevelLimitChargeGiftDataProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (LevelLimitChargeGiftDataProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref LevelLimitChargeGiftDataProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<LevelLimitChargeGiftDataProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<LevelLimitChargeGiftDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            LevelLimitChargeGiftDataProperty value = new LevelLimitChargeGiftDataProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref LevelLimitChargeGiftDataProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<LevelLimitChargeGiftDataProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<LevelLimitChargeGiftDataProperty>();
        for (uint i = 0; i < count; ++i)
        {
            LevelLimitChargeGiftDataProperty value = new LevelLimitChargeGiftDataProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
