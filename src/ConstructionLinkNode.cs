/// <summary>
/// Class with no members; an instance carries nothing but its own identity.
/// </summary>
public class ConstructionLinkNode
{
}
