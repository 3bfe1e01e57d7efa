
/// <summary>
/// Single-precision pi and the degree-radian conversion factors computed from it.
/// </summary>
public static class ViMathDefine
{
	public const float PI = 3.14159265358979f;
	public const float Rad2Deg = 180.0f / PI;
	public const float Deg2Rad = PI / 180.0f;
}
