/*
 * Thin wrappers that route Player values and lists through ViEntitySerialize for both stream
 * types. They also build text forms of players from their Name property.
 */
using System.Collections.Generic;

public static class PlayerSerializer
{
    public static void Append(ViOStream OS, Player value)
    {
        ViEntitySerialize.Append<Player>(OS, value);
    }

    public static void Append(ViOStream OS, List<Player> list)
    {
        ViEntitySerialize.Append<Player>(OS, list);
    }

    public static void Read(ViIStream IS, out Player value)
    {
        ViEntitySerialize.Read<Player>(IS, out value);
    }

    public static void Read(ViIStream IS, out List<Player> list)
    {
        ViEntitySerialize.Read<Player>(IS, out list);
    }

    /// <summary>
    /// Unlike the ViIStream overloads above, which return nothing, these report success as a bool
    /// so string-stream callers can abort on bad input.
    /// </summary>
    public static bool Read(ViStringIStream IS, out Player value)
    {
        return ViEntitySerialize.Read<Player>(IS, out value);
    }

    public static bool Read(ViStringIStream IS, out List<Player> list)
    {
        return ViEntitySerialize.Read<Player>(IS, out list);
    }

    /// <summary>
    /// A null player adds nothing, leaving strValue unchanged.
    /// </summary>
    public static void PrintTo(Player value, ref string strValue)
    {
        if (value != null)
        {
            strValue += value.Name;
        }
    }

    /// <summary>
    /// Null entries are skipped and every name is followed by a comma. For example, players named
    /// A, null and B give "(A,B,)", and an empty list gives "()".
    /// </summary>
    public static void PrintTo(List<Player> list, ref string strValue)
    {
        strValue += "(";
        foreach (Player value in list)
        {
            if (value != null)
            {
                strValue += value.Name;
                strValue += ",";
            }
        }
        strValue += ")";
    }
}
