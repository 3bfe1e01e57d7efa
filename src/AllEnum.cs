public class AllEnum
{
    public enum LevelType
    {
        SocietyWar,
    }
}
