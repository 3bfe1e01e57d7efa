using System.Collections.Generic;

public static class ActionHeaderPropertySerializer
{
    public static void Append(ViOStream OS, ActionHeaderProperty value)
    {
    }

    public static void Append(ViOStream OS, List<ActionHeaderProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (ActionHeaderProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref ActionHeaderProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<ActionHeaderProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<ActionHeaderProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ActionHeaderProperty value = new ActionHeaderProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref ActionHeaderProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<ActionHeaderProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<ActionHeaderProperty>();
        for (uint i = 0; i < count; ++i)
        {
            ActionHeaderProperty value = new ActionHeaderProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
