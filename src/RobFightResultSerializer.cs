using System.Collections.Generic;

public static class RobFightResultSerializer
{
    public static void Append(ViOStream OS, RobFightResult value)
    {
    }

    public static void Append(ViOStream OS, List<RobFightResult> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (RobFightResult value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref RobFightResult value)
    {
    }

    public static void Read(ViIStream IS, out List<RobFightResult> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<RobFightResult>();
        for (uint i = 0; i < count; ++i)
        {
            RobFightResult value = new RobFightResult();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref RobFightResult value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<RobFightResult> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<RobFightResult>();
        for (uint i = 0; i < count; ++i)
        {
            RobFightResult value = new RobFightResult();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
