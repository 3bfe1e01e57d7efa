using System;

/// <summary>
/// The general figures of one stronghold level of a kind, as the server sends them with the
/// stronghold list: a stronghold of that level (its table row is ID / 1000, as for
/// StrongholdProperty) and what it yields an hour. A struct, so a level with no entry reads as
/// the default (no level, no output).
/// </summary>
public struct StrongholdGerneralProperty
{
    public UInt32 ID;
    public Int32 OutputPerHour;

    public EJudianLevel GetJudianLevel()
    {
        StrongholdStruct row = ID == 0 ? null : ViSealedDB<StrongholdStruct>.GetData((int)(ID / 1000));
        return row == null ? EJudianLevel.Invalid : (EJudianLevel)row.StrongholdLevel;
    }

    public int GetOutputPerHour()
    {
        return OutputPerHour;
    }
}
