using System.Collections.Generic;

public static class FactionApplyPropertySerializer
{
    public static void Append(ViOStream OS, FactionApplyProperty value)
    {
    }

    public static void Append(ViOStream OS, List<FactionApplyProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (FactionApplyProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref FactionApplyProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<FactionApplyProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<FactionApplyProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionApplyProperty value = new FactionApplyProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref FactionApplyProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<FactionApplyProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<FactionApplyProperty>();
        for (uint i = 0; i < count; ++i)
        {
            FactionApplyProperty value = new FactionApplyProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
