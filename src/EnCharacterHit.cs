public enum EnCharacterHit
{
}
