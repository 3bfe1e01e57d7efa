public class WBossOnceMaxHarmRankProperty
{
}
