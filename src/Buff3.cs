public class Buff3
{
}
