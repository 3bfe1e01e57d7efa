public enum BuffEffect
{
}
