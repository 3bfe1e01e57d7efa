using System.Collections.Generic;

public static class EquipStrengthPropertySerializer
{
    public static void Append(ViOStream OS, EquipStrengthProperty value)
    {
    }

    public static void Append(ViOStream OS, List<EquipStrengthProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (EquipStrengthProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref EquipStrengthProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<EquipStrengthProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<EquipStrengthProperty>();
        for (uint i = 0; i < count; ++i)
        {
            EquipStrengthProperty value = new EquipStrengthProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref EquipStrengthProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<EquipStrengthProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<EquipStrengthProperty>();
        for (uint i = 0; i < count; ++i)
        {
            EquipStrengthProperty value = new EquipStrengthProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
