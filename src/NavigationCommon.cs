using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ground and navigation queries of the scene. Heights are found by casting a ray straight down
/// onto the ground layer (or the nav layer, for the Nav variants); where nothing is hit the height
/// is InvalidHeight (-100), which callers test for.
/// </summary>
public static class NavigationCommon
{
	public const float InvalidHeight = -100.0f;
	// Rays start this high above the ground and reach twice as far, so any floor below is hit.
	const float RayTop = 1000.0f;
	const float RayLength = 2000.0f;

	static float _CastDown(float x, float z, int layerMask)
	{
		RaycastHit hit;
		if (Physics.Raycast(new Vector3(x, RayTop, z), Vector3.down, out hit, RayLength, layerMask))
		{
			return hit.point.y;
		}
		return InvalidHeight;
	}

	public static float GetGroundHeight(float x, float z)
	{
		return _CastDown(x, z, UnityLayerAndTags.mUnityLayer_Ground_LayerMask);
	}

	public static float GetGroundHeight(Vector2 pos)
	{
		return GetGroundHeight(pos.x, pos.y);
	}

	// A world position: its x and z are the place on the ground.
	public static float GetGroundHeight(Vector3 pos)
	{
		return GetGroundHeight(pos.x, pos.z);
	}

	public static float GetNavGroundHeight(float x, float z)
	{
		return _CastDown(x, z, UnityLayerAndTags.mUnityLayer_Nav_LayerMask);
	}

	public static bool IsValidFloor(float x, float z, out float height)
	{
		height = GetGroundHeight(x, z);
		return height != InvalidHeight;
	}

	// Blocked where there is no ground under the point.
	public static bool IsBlock(float x, float z)
	{
		return GetGroundHeight(x, z) == InvalidHeight;
	}

	// Blocked where there is no walkable (nav) ground under the point.
	public static bool IsBlockNavLayerGround(float x, float z)
	{
		return GetNavGroundHeight(x, z) == InvalidHeight;
	}

	public static bool ValidPositionNavLayerGround(float x, float z)
	{
		return !IsBlockNavLayerGround(x, z);
	}

	/// <summary>
	/// Where the ray first meets walkable ground, or SectionCell.ERRORPOSITIONVEC3 when it meets none.
	/// </summary>
	public static Vector3 GetValidNavPosition(Ray ray)
	{
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, RayLength, UnityLayerAndTags.mUnityLayer_Nav_LayerMask))
		{
			return hit.point;
		}
		return SectionCell.ERRORPOSITIONVEC3;
	}

	// The walkable ground straight below the point.
	public static Vector3 GetValidNavPosition(Vector3 pos)
	{
		return GetValidNavPosition(new Ray(pos, Vector3.down));
	}

	/// <summary>
	/// Fills path with the way from start to target: the target itself, set on the walkable ground
	/// when there is some under it. An unreachable target (no walkable ground) leaves path empty.
	/// </summary>
	public static void CalcPath(Vector3 start, Vector3 target, ref List<Vector3> path)
	{
		if (path == null)
		{
			path = new List<Vector3>();
		}
		float height = GetNavGroundHeight(target.x, target.z);
		if (height == InvalidHeight)
		{
			return;
		}
		target.y = height;
		path.Add(target);
	}
}
