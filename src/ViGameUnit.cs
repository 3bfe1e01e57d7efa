
/// <summary>A unit of the game world (fights, moves, casts spells).</summary>
public interface ViGameUnit
{
}
