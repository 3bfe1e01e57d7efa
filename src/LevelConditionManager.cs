public class LevelConditionManager
{
}
