public class NoticeMessage
{
}
