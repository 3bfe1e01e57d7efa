/// <summary>
/// Empty class with no members beyond those inherited from object.
/// </summary>
public class EntityIconDataBase
{
}
