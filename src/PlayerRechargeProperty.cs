public class PlayerRechargeProperty
{
}
