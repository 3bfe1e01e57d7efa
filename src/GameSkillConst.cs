public enum GameSkillConst
{
}
