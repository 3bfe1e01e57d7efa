/*
 * Lazily created singleton that borrows effect objects from GameObjectPoolManager and returns
 * them, typed by the EffectInstanceController subclass on each object. Objects handed out and
 * objects handed back are both left inactive, so callers activate them, for example through Play.
 */
using UnityEngine;

public class DynamicEffectManager : iMemoryEventInterface
{
	private static DynamicEffectManager _mInstance = null;
	
	public T GetObject<T>(string prefabName, ResType _resType) where T : EffectInstanceController
	{
		GameObject obj = GameObjectPoolManager.Instance.GetObject(prefabName, _resType);
		if (obj == null) {
			return null;
		}

		T instanceController = obj.GetComponent<T>();		
		// Returns null when the pool yields nothing or when the object has no T component.
		if (instanceController == null) {
			return null;
		}

		if (obj.activeSelf) {
			obj.SetActive(false);
		}

		return instanceController;
	}
	
	public void Discard<T>(T _obj) where T : EffectInstanceController
	{
		if (_obj == null) {
			return;
		}

		if (_obj.gameObject.activeSelf) {
			_obj.gameObject.SetActive(false);
		}
		GameObjectPoolManager.Instance.Discard(_obj.gameObject);
	}
	
	#region implement property
	public static DynamicEffectManager Instance
	{
		get
		{
			if (_mInstance == null)
			{
				_mInstance = new DynamicEffectManager();
			}
			
			return _mInstance;
		}
	}
	#endregion
	
	public void Init()
	{
	}
}
