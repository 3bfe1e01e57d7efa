/// <summary>
/// One mental book slot of a servant: the book's ID, 0 for an empty slot.
/// </summary>
public class ServantMental
{
	public ulong MentalID;
}
