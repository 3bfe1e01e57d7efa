public class MagicProperty
{
}
