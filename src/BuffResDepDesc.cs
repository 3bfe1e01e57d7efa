public class BuffResDepDesc
{
}
