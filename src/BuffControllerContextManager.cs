public class BuffControllerContextManager
{
}
