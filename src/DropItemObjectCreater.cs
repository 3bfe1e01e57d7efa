public class DropItemObjectCreater
{
}
