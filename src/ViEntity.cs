
/// <summary>An entity the framework keeps by ID (ViEntityManager): the game's players, accounts and units.</summary>
public interface ViEntity
{
}
