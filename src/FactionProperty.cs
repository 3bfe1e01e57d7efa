public class FactionProperty
{
}
