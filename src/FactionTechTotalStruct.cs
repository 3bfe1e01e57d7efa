/// <summary>
/// Describes a faction tech by TechType: name, description, icon, display position and frame color.
/// </summary>
public class FactionTechTotalStruct : ViSealedData
{
    public ViEnum32<FactionTechType> TechType;
    public string TechName;
    public string TechDescription;
    public string TechIconName;
    public int ShowPostion;
    public string IconQualityFrameColorFrame;
}
