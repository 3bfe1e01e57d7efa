public enum BuffCover
{
}
