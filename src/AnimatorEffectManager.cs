public class AnimatorEffectManager
{
}
