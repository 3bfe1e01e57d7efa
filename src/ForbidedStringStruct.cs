/// <summary>
/// Adds no fields of its own to ViSealedData.
/// </summary>
public class ForbidedStringStruct : ViSealedData
{
}
