public class UInt32Property
{
}
