/// <summary>
/// Record pairing an icon name with a LevelLimitStruct key, which is created with the record.
/// </summary>
public class SystemDefine : ViSealedData
{
    public string Icon;
    public ViForeignKey32<LevelLimitStruct> SystemID = new ViForeignKey32<LevelLimitStruct>();

};
