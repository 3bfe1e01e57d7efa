public class BuffInstanceData
{
}
