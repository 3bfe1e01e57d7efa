public class SimplePlayerProperty
{
}
