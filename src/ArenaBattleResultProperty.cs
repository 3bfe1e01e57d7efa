public class ArenaBattleResultProperty
{
}
