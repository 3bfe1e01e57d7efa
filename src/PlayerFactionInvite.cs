/// <summary>
/// An invitation to join a faction, as the server lists them; the faction window only passes the
/// list on.
/// </summary>
public class PlayerFactionInvite
{
}
