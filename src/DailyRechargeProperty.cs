public class DailyRechargeProperty
{
}
