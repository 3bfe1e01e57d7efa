public enum SpellEffectDamageAdd
{
}
