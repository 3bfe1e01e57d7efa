
/// <summary>An entity that has a place in the world.</summary>
public interface ViGeographicInterface
{
}
