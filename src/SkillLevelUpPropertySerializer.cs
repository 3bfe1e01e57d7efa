using System.Collections.Generic;

public static class SkillLevelUpPropertySerializer
{
    public static void Append(ViOStream OS, SkillLevelUpProperty value)
    {
    }

    public static void Append(ViOStream OS, List<SkillLevelUpProperty> list)
    {
        UInt32Serializer.Append(OS, (uint)list.Count);
        foreach (SkillLevelUpProperty value in list)
        {
            Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, ref SkillLevelUpProperty value)
    {
    }

    public static void Read(ViIStream IS, out List<SkillLevelUpProperty> list)
    {
        uint count;
        UInt32Serializer.Read(IS, out count);
        list = new List<SkillLevelUpProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SkillLevelUpProperty value = new SkillLevelUpProperty();
            Read(IS, ref value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, ref SkillLevelUpProperty value)
    {
        return true;
    }

    public static bool Read(ViStringIStream IS, ref List<SkillLevelUpProperty> list)
    {
        uint count = 0;
        if (!UInt32Serializer.Read(IS, ref count)) return false;
        list = new List<SkillLevelUpProperty>();
        for (uint i = 0; i < count; ++i)
        {
            SkillLevelUpProperty value = new SkillLevelUpProperty();
            if (!Read(IS, ref value)) return false;
            list.Add(value);
        }
        return true;
    }
}
