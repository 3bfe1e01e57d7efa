public class DropItemObjectManager
{
}
