public class SerialDamageDAL
{
}
