public class ConsumeItems
{
}
