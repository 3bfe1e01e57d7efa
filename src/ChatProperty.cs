public class ChatProperty
{
}
