using System.Collections.Generic;

public static class MentalStrengthPropertySerializer
{
    public static void Append(ViOStream OS, MentalStrengthProperty value)
    {
    }

    public static void Append(ViOStream OS, List<MentalStrengthProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (MentalStrengthProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref MentalStrengthProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<MentalStrengthProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<MentalStrengthProperty>();
        for (uint i = 0; i < count; ++i)
        {
            MentalStrengthProperty value = new MentalStrengthProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref MentalStrengthProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<MentalStrengthProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<MentalStrengthProperty>();
        for (uint i = 0; i < count; ++i)
        {
            MentalStrengthProperty value = new MentalStrengthProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
