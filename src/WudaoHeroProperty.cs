public class WudaoHeroProperty
{
}
