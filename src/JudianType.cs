public enum JudianType
{
    JudianType_Invalid,
}
