public enum DamageIntSnap
{
}
