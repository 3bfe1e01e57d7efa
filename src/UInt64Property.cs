public class UInt64Property
{
}
