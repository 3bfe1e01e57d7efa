public class RechargeShopProperty
{
}
