public class WulinMasterMessage
{
}
