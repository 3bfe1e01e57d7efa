/// <summary>
/// Three text positions, TOP, RIGHT and LEFT, valued 0 to 2.
/// </summary>
public enum FutterTextType
{
    TOP,
    RIGHT,
    LEFT,
}
