public class CharacterAnimationClipAttribute
{
}
