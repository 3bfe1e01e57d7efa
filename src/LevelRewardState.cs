public enum LevelRewardState
{
}
