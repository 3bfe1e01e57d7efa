public class DamageDisplayHelper
{
}
