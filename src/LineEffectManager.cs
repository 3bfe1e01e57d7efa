/*
 * Lazily created singleton that hands out and takes back LineEffectInstanceController objects
 * through DynamicEffectManager. GetObject returns an inactive controller that is initialised on
 * first use; Discard accepts either the GameObject or the controller and deactivates it before
 * pooling.
 */
using UnityEngine;

public class LineEffectManager : iMemoryEventInterface
{
	private static LineEffectManager _mInstance = null;
	
	public LineEffectInstanceController GetObject(string prefabName, ResType _resType)
	{
		LineEffectInstanceController effectController = DynamicEffectManager.Instance.GetObject<LineEffectInstanceController>(prefabName, _resType);
		if (effectController == null) {
			return null;
		}

		// The controller returned above already sits on this object, so GetComponent finds a
		// controller and the AddComponent branch does not run.
		LineEffectInstanceController lineController = effectController.GetComponent<LineEffectInstanceController>();
		if (lineController == null) {
			lineController = effectController.gameObject.AddComponent<LineEffectInstanceController>();
		}

		if (lineController.gameObject.activeSelf) {
			lineController.gameObject.SetActive(false);
		}

		// Init runs while the object is inactive; IsInited checks both the base flag and the line
		// flag.
		if (!lineController.IsInited) {
			lineController.Init();
		}

		return lineController;
	}
	
	public void Discard(GameObject _obj)
	{
		if (_obj == null) {
			return;
		}

		// A GameObject without the line controller is ignored rather than pooled.
		LineEffectInstanceController lineController = _obj.GetComponent<LineEffectInstanceController>();
		if (lineController == null) {
			return;
		}

		Discard(lineController);
	}
	
	public void Discard(LineEffectInstanceController _controller)
	{
		if (_controller == null) {
			return;
		}

		if (_controller.gameObject.activeSelf) {
			_controller.gameObject.SetActive(false);
		}
		DynamicEffectManager.Instance.Discard<LineEffectInstanceController>(_controller);
	}
	
	#region implement property
	public static LineEffectManager Instance
	{
		get
		{
			if (_mInstance == null)
			{
				_mInstance = new LineEffectManager();
			}
			
			return _mInstance;
		}
	}
	#endregion
	
	public void Init()
	{
	}
}
