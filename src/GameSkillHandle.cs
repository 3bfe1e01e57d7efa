public class GameSkillHandle
{
}
