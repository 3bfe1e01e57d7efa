public class SpaceNPCProperty
{
}
