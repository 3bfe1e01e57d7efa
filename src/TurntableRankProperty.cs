public class TurntableRankProperty
{
}
