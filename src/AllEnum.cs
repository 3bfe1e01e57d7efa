/// <summary>
/// Holder class nesting LevelType, whose one member SocietyWar has an explicit value.
/// </summary>
public class AllEnum
{
    public enum LevelType
    {
        SocietyWar = 1401,
    }
}
