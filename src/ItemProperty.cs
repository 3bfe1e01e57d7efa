public class ItemProperty
{
}
