public class CornucopiaRankProperty
{
}
