using UnityEngine;

/// <summary>
/// Helpers that apply a setting to an object and all objects under it.
/// </summary>
public static class UnityAssisstant
{
	public static void SeLayerRecursively(GameObject obj, int layer)
	{
		if (obj == null)
		{
			return;
		}
		obj.layer = layer;
		Transform t = obj.transform;
		for (int i = 0; i < t.childCount; i++)
		{
			SeLayerRecursively(t.GetChild(i).gameObject, layer);
		}
	}

	public static void SetActiveRecursive(GameObject obj, bool active)
	{
		if (obj == null)
		{
			return;
		}
		obj.SetActive(active);
		Transform t = obj.transform;
		for (int i = 0; i < t.childCount; i++)
		{
			SetActiveRecursive(t.GetChild(i).gameObject, active);
		}
	}

	// Sets the same scale on all three axes of the object itself; its children follow.
	public static void SetScale(GameObject obj, float scale)
	{
		if (obj != null)
		{
			obj.transform.localScale = new Vector3(scale, scale, scale);
		}
	}
}
