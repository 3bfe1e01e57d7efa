public class LevelLimitChargeGiftDataProperty
{
}
