public class SKillCDItem
{
}
