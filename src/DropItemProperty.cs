public class DropItemProperty
{
}
