public class UIChatData
{
}
