/// <summary>
/// Holds a talent's display name and icon name, which ShowTelentLevelUp uses for its label and
/// skill texture.
/// </summary>
public class TelentStruct
{
    public string TelentName;
    public string TelentIcon;
}
