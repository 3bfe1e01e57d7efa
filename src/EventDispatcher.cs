/*
 * Queues named events and delivers them to registered callbacks once per frame. Init attaches an
 * EventDispatcherHelper whose Update calls DispatcherEvent. Both overload families share one
 * dictionary keyed by name, with the generic overloads using the event type's full name.
 * Dispatching only enqueues. During delivery, isEnuming parks new listeners and events in pending
 * collections that later pumps merge back. Every method locks this instance, and C# locks are
 * reentrant, so callbacks may call back in on the same thread.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventDispatcher : iMemoryEventInterface
{


	/// <summary>
	/// True only while DispatcherEvent is delivering events. While it is set, new listeners and
	/// events are parked in the pending collections, and unregistered listeners are cleared from
	/// their slots and dropped once delivery ends.
	/// </summary>
	public static bool isEnuming = false;

	public delegate void EventCallback(BaseEventObject eb);

	GameObject mEventDispatcherHelper;

	/// <summary>
	/// Created on first read of Instance; Init must still run on it before anything pumps the
	/// queue.
	/// </summary>
	static EventDispatcher mInstance = null;

	static public EventDispatcher Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new EventDispatcher();
			}

	        return mInstance;
		}

	}



	/// <summary>
	/// A key is added on first registration and never removed, even when its list empties, and
	/// DispatchEvent drops any event whose name has no key.
	/// </summary>
	Dictionary<string, List<EventCallback>> mRegistedEventCallbacks = new Dictionary<string, List<EventCallback>>();
	Dictionary<string, List<EventCallback>> mRegistedEventCallbacksPending = new Dictionary<string, List<EventCallback>>();

	/// <summary>
	/// Events raised during delivery, or held back while pending listeners wait to be merged.
	/// </summary>
	List<BaseEventObject> mPendingEventsList = new List<BaseEventObject>();
	List<BaseEventObject> mEventsList = new List<BaseEventObject>();

	public void RegistEventListener<Type_Event>(EventCallback eventCallback) where Type_Event : BaseEventObject
	{
		lock (this)
		{
			string sCurEventName = typeof(Type_Event).FullName;

			// The key is created even during delivery, so events raised for this name before the
			// listener is merged pass DispatchEvent's key check instead of being dropped.
			if (!mRegistedEventCallbacks.ContainsKey(sCurEventName))
			{
				mRegistedEventCallbacks.Add(sCurEventName, new List<EventCallback>());
			}

			if (isEnuming == true)
			{
				if (!mRegistedEventCallbacksPending.ContainsKey(sCurEventName))
				{
					mRegistedEventCallbacksPending.Add(sCurEventName, new List<EventCallback>());
				}

				mRegistedEventCallbacksPending[sCurEventName].Add(eventCallback);

			}
			else
			{
				// Duplicates are kept: a callback added twice runs twice per event, and each
				// unregister call removes one copy.
				mRegistedEventCallbacks[sCurEventName].Add(eventCallback);
			}

		}

	}

	public void UnregistEventListener<Type_Event>(EventCallback eventCallback) where Type_Event : BaseEventObject
	{
		lock (this)
		{
			string sCurEventName = typeof(Type_Event).FullName;

			if (!mRegistedEventCallbacks.ContainsKey(sCurEventName))
			{
				return;
			}

			// During delivery the slot is cleared instead, so the list being iterated keeps its length.
			if (isEnuming == true)
			{
				RemoveCallbackDuringDelivery(sCurEventName, eventCallback);
				return;
			}


			mRegistedEventCallbacks[sCurEventName].Remove(eventCallback);

		}

	}

	public void DispatchEvent<Type_Event>(Type_Event eventInstance) where Type_Event : BaseEventObject
	{
		lock (this)
		{
			string sHashString = typeof(Type_Event).FullName;

			if (!mRegistedEventCallbacks.ContainsKey(sHashString))
			{
				return;
			}

			if (isEnuming == true)
			{
				mPendingEventsList.Add(eventInstance);
			}
			else
			{
				// Parked events are flushed first to keep order: pending [E1] plus a new E2 gives
				// mEventsList [E1, E2].
				if (mPendingEventsList.Count > 0)
				{
					for (int i = 0; i < mPendingEventsList.Count; i++)
					{
						mEventsList.Add(mPendingEventsList[i]);
					}
					mPendingEventsList.Clear();
				}

				mEventsList.Add(eventInstance);
			}
		}

	}

	public void RegistEventListener(string sEventName, EventCallback eventCallback)
	{
		lock (this)
		{
			if (!mRegistedEventCallbacks.ContainsKey(sEventName))
			{
				mRegistedEventCallbacks.Add(sEventName, new List<EventCallback>());
			}

			if (isEnuming == true)
			{
				if (!mRegistedEventCallbacksPending.ContainsKey(sEventName))
				{
					mRegistedEventCallbacksPending.Add(sEventName, new List<EventCallback>());
				}

				mRegistedEventCallbacksPending[sEventName].Add(eventCallback);

			}
			else
			{
				mRegistedEventCallbacks[sEventName].Add(eventCallback);
			}

		}

	}



	public void UnregistEventListener(string sEventName, EventCallback eventCallback)
	{
		lock (this)
		{
			if (!mRegistedEventCallbacks.ContainsKey(sEventName))
			{
				return;
			}

			if (isEnuming == true)
			{
				RemoveCallbackDuringDelivery(sEventName, eventCallback);
				return;
			}

			mRegistedEventCallbacks[sEventName].Remove(eventCallback);

		}

	}

	/// <summary>
	/// Wraps the name and value in a new BaseEventObject and otherwise matches the generic
	/// overload.
	/// </summary>
	public void DispatchEvent(string eventName, System.Object eventValue)
	{
		lock (this)
		{
			if (!mRegistedEventCallbacks.ContainsKey(eventName))
			{
				return;
			}

			if (isEnuming == true)
			{
				mPendingEventsList.Add(new BaseEventObject(eventName, eventValue));
			}
			else
			{
				if (mPendingEventsList.Count > 0)
				{
					for (int i = 0; i < mPendingEventsList.Count; i++)
					{
						mEventsList.Add(mPendingEventsList[i]);
					}
					mPendingEventsList.Clear();
				}

				mEventsList.Add(new BaseEventObject(eventName, eventValue));
			}
		}

	}

	void CheckPendingEvents()
	{
		if (mPendingEventsList.Count == 0)
		{
			return;
		}

		for (int i = 0; i < mPendingEventsList.Count; i++)
		{
			mEventsList.Add(mPendingEventsList[i]);
		}

		mPendingEventsList.Clear();
	}

	/// <summary>
	/// Example: live list [A, B, C], removing B gives [A, null, C]; delivery skips the null and the
	/// finally block compacts to [A, C]. A callback found only among pending registrations is
	/// removed there instead.
	/// </summary>
	void RemoveCallbackDuringDelivery(string sEventName, EventCallback eventCallback)
	{
		List<EventCallback> callbacks = mRegistedEventCallbacks[sEventName];
		int index = callbacks.IndexOf(eventCallback);
		if (index >= 0)
		{
			callbacks[index] = null;
			return;
		}

		List<EventCallback> pendingCallbacks;
		if (mRegistedEventCallbacksPending.TryGetValue(sEventName, out pendingCallbacks))
		{
			pendingCallbacks.Remove(eventCallback);
		}
	}

	static string mEventDispatcherHelperName = "EventDispatcher";

	public void DispatcherEvent()
	{
		lock (this)
		{
			// Pending listeners merge only on a pump with an empty queue, normally the frame after
			// the delivery that parked them; parked events then enter the queue and reach those
			// listeners on the following pump.
			if (mEventsList.Count == 0 && mRegistedEventCallbacksPending.Count > 0)
			{
				foreach (string item in mRegistedEventCallbacksPending.Keys)
				{
					foreach (EventCallback eventCal in mRegistedEventCallbacksPending[item])
					{
						// isEnuming is false here, so this call adds straight to the live list and
						// leaves the dictionary being iterated untouched.
						RegistEventListener(item, eventCal);
					}
				}
				mRegistedEventCallbacksPending.Clear();
				CheckPendingEvents();
			}
			else if (mEventsList.Count > 0)
			{
				isEnuming = true;
				// If a callback throws, the finally block still clears the queue, dropping the
				// rest of this pump's events, and resets the flag before the exception leaves.
				try
				{
					for (int i = 0; i < mEventsList.Count; i++)
					{
						if (mRegistedEventCallbacks[mEventsList[i].sEventName].Count > 0)
						{
							// Count is reread each pass, but the list cannot change length during
							// delivery, since additions are parked and removals only null a slot.
							for (int j = 0; j < mRegistedEventCallbacks[mEventsList[i].sEventName].Count; j++)
							{
								EventCallback curEventCallback = mRegistedEventCallbacks[mEventsList[i].sEventName][j];

								if (curEventCallback == null)
									continue;

								curEventCallback(mEventsList[i]);
							}
						}
					}
				}
				finally
				{
					// Events raised by callbacks are not in this list. They move to the queue now,
					// or at the merge when listeners are waiting.
					mEventsList.Clear();
					isEnuming = false;
					foreach (List<EventCallback> callbacks in mRegistedEventCallbacks.Values)
					{
						callbacks.RemoveAll(c => c == null);
					}
					if (mRegistedEventCallbacksPending.Count == 0)
					{
						CheckPendingEvents();
					}
				}
			}
		}

        isEnuming = false;

	}

	/// <summary>
	/// Call once: every call creates another helper, and each helper pumps this dispatcher in its
	/// own Update.
	/// </summary>
	public void Init()
	{

		mEventDispatcherHelper = new GameObject(mEventDispatcherHelperName);

		UnityLayerAndTags.ProcessLogicGameObjectSetting(mEventDispatcherHelper, mEventDispatcherHelperName);
		mEventDispatcherHelper.transform.parent = cGameChiefDispatcher.Instance.mGameChiefDispatcherObj.transform;

		EventDispatcherHelper tmpHelper = mEventDispatcherHelper.AddComponent<EventDispatcherHelper>();
		tmpHelper.mEventDispatcherRef = this;

	}


}
