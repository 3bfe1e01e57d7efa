using System.Collections.Generic;

public static class RechargeFestivalPropertySerializer
{
    public static void Append(ViOStream OS, RechargeFestivalProperty value)
    {
    }

    public static void Append(ViOStream OS, List<RechargeFestivalProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RechargeFestivalProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RechargeFestivalProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<RechargeFestivalProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RechargeFestivalProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RechargeFestivalProperty value = new RechargeFestivalProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RechargeFestivalProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RechargeFestivalProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RechargeFestivalProperty>();
        for (uint i = 0; i < count; ++i)
        {
            RechargeFestivalProperty value = new RechargeFestivalProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
