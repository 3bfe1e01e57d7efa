/// <summary>
/// The battle properties of a game unit by index; AttributeDicManager names an attribute type by it.
/// </summary>
public enum GameUnitPropertyIndex
{
}
