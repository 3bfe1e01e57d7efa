public class BuffResDependDesc
{
}
