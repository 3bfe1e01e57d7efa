/*
 * Lazily created singleton that wraps GameObjectPoolManager for objects carrying HitedColorEffect.
 * The first time a prefab name is fetched, it records the _Color of every material under the
 * object in a static dictionary keyed by that name. GetObject then makes sure the HitedColorEffect
 * is present and initialised, and Init reads those colours back through GetDefaultColor. Objects
 * are handed out inactive with their local transform reset, and Discard deactivates them before
 * pooling.
 */
using System.Collections.Generic;
using UnityEngine;

public class HitedColorEffectManager : iMemoryEventInterface
{
	private static readonly string mMainColorPropertyName = "_Color";
	
	private static HitedColorEffectManager _mInstance = null;
	
	/// <summary>
	/// Static, so the colours are captured once per prefab name and shared by every later request.
	/// </summary>
	private static Dictionary<string, List<Color>> mHitedDefaultColorDict = new Dictionary<string, List<Color>>();
	
	public GameObject GetObject(string prefabName, ResType _resType)
	{
		GameObject obj = GameObjectPoolManager.Instance.GetObject(prefabName, _resType);
		if (obj == null) {
			return null;
		}

		// Colours must be captured before HitedColorEffect.Init, because Init reads them from this
		// dictionary.
		if (!mHitedDefaultColorDict.ContainsKey(prefabName)) {
			InitDefaultMaterialColor(obj, prefabName);
		}

		HitedColorEffect hitedEffect = obj.GetComponent<HitedColorEffect>();
		if (hitedEffect == null) {
			hitedEffect = obj.AddComponent<HitedColorEffect>();
		}

		if (!hitedEffect.IsInited) {
			// Init runs with the object active; the object is deactivated again before it is
			// returned.
			if (!obj.activeSelf) {
				obj.SetActive(true);
			}
			hitedEffect.Init(prefabName);
		}

		if (obj.activeSelf) {
			obj.SetActive(false);
		}

		obj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		obj.transform.localPosition = new Vector3(0f, 0f, 0f);
		obj.transform.localScale = Vector3.one;

		return obj;
	}
	
	public void Discard(GameObject _obj)
	{
		if (_obj == null) {
			return;
		}

		if (_obj.activeSelf) {
			_obj.SetActive(false);
		}
		GameObjectPoolManager.Instance.Discard(_obj);
	}
	
	private void InitDefaultMaterialColor(GameObject _obj, string prefabName)
	{
		if (!_obj.activeSelf) {
			_obj.SetActive(true);
		}

		Renderer[] renderers = _obj.GetComponentsInChildren<Renderer>(true);
		List<Color> defaultColors = new List<Color>();

		for (int i = 0; i < renderers.Length; i++) {
			Material[] materials = renderers[i].materials;
			if (materials.Length > 0) {
				for (int j = 0; j < materials.Length; j++) {
					if (materials[j].HasProperty(mMainColorPropertyName)) {
						defaultColors.Add(materials[j].color);
					}
				}
			}
		}

		// If no material has _Color, nothing is stored, so the next GetObject for this name scans
		// the object again.
		if (defaultColors.Count > 0) {
			mHitedDefaultColorDict.Add(prefabName, defaultColors);
		}
	}
	
	#region implement property
	public static HitedColorEffectManager Instance
	{
		get
		{
			if (_mInstance == null)
			{
				_mInstance = new HitedColorEffectManager();
			}
			
			return _mInstance;
		}
	}
	#endregion
	
	public void Init()
	{
	}
	
	public List<Color> GetDefaultColor(string _prefabName)
	{
		// Returns null for an empty name or for a name with no recorded colours.
		if (_prefabName == string.Empty) {
			return null;
		}

		if (mHitedDefaultColorDict.ContainsKey(_prefabName)) {
			return mHitedDefaultColorDict[_prefabName];
		}

		return null;
	}
}
