public class RoundFightTargetMessage
{
}
