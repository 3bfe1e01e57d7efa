public class ActionHeaderProperty
{
}
