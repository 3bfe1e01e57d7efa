/// <summary>
/// Enum of compose types; only MCT_BATTLESOUL is declared.
/// </summary>
public enum MentalComposeType
{
    MCT_BATTLESOUL,
}
