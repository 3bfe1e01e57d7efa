public class ChatBannedProperty
{
}
