public class HayAnimatorPlayByFSMHelp
{
}
