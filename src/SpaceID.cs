public enum SpaceID
{
}
