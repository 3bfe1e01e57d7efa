public class SingleChargeActivityItemData
{
}
