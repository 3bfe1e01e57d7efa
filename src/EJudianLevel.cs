public enum EJudianLevel
{
}
