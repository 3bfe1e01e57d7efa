public class SpaceConditionStruct
{
}
