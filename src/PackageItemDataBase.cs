public class PackageItemDataBase
{
}
