public class BuffCreator
{
}
