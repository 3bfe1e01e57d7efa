public class SpaceEntity
{
}
