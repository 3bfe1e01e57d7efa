public class UIPropUserItem
{
}
