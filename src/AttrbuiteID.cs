/// <summary>
/// Attribute rows shown in an item's info panel; the last member is their count.
/// </summary>
public enum AttrbuiteID
{
	AttrbuiteIDMax,
}
