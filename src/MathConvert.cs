using UnityEngine;

/// <summary>
/// Converts positions between the server's ViVector3 (x, y on the ground, z up) and the engine's
/// Vector3 (x, z on the ground, y up).
/// </summary>
public static class MathConvert
{
	public static Vector3 Convert(ViVector3 v)
	{
		return new Vector3(v.x, v.z, v.y);
	}

	public static ViVector3 Convert(Vector3 v)
	{
		return new ViVector3(v.x, v.z, v.y);
	}
}
