public class MapDataBase
{
}
