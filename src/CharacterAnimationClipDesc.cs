public class CharacterAnimationClipDesc
{
}
