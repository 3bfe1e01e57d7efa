public class MSpacePlayerProperty
{
}
