using UnityEngine;

/// <summary>
/// Calls DispatcherEvent once per frame. mEventDispatcherRef must be assigned before the first
/// Update, which EventDispatcher.Init does.
/// </summary>
public class EventDispatcherHelper : MonoBehaviour
{

	public EventDispatcher mEventDispatcherRef;

	// Update is called once per frame
	void Update()
	{
		mEventDispatcherRef.DispatcherEvent();
	}
}
