public class HayDebug
{
}
