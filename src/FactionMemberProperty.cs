public class FactionMemberProperty
{
}
