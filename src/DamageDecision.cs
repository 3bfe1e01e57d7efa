public enum DamageDecision
{
}
