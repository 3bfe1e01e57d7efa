public class CraftHaveBuffer
{
}
