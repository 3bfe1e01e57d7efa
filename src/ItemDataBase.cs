public class ItemDataBase
{
}
