public class UIMateItem
{
}
