/// <summary>
/// Declares a class with no fields or methods, so instances carry no data.
/// </summary>
public class CasinoItemProperty
{
}
