namespace Vi
{
    public class CasinoItemProperty
    {
    }
}
