/// <summary>
/// Declares no fields or methods, so its instances carry no state.
/// </summary>
public class LineType
{
}
