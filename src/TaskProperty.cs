/// <summary>
/// A class with no members; instances carry no data.
/// </summary>
public class TaskProperty
{
}
