public class LevelRankProperty
{
}
