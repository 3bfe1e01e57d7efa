/// <summary>
/// An opponent the player may rob of a mental book: the opponent's ID and the book.
/// </summary>
public class RobFightPlayer
{
	public ulong PlayerID;
	public uint MentalTemplateID;
}
