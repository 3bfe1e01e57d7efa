public class UIChooseItem
{
}
