public class ClearSpaceResultProperty
{
}
