public class DaliyRechargeLevel
{
}
