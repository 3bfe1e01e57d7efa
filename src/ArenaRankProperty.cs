public class ArenaRankProperty
{
}
