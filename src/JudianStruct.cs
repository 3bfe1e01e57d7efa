public class JudianStruct
{
}
