/*
 * Routes each event type to one registered callback, calling it at once when its GameObject is
 * active and otherwise holding the latest two arguments until Update finds the object active in
 * the hierarchy. The three dictionaries are filled together at registration, so they share keys.
 * Deferred events fire only if Update is called regularly.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

class EventSys{
	private static EventSys _instance = null;
	Dictionary<EventSysType, CallBackStruct> _CallBackList = new Dictionary<EventSysType, CallBackStruct>();
	Dictionary<EventSysType, GameObject> _MsgList = new Dictionary<EventSysType, GameObject>();
	Dictionary<EventSysType, bool> _EventUpdataLock = new Dictionary<EventSysType, bool>();

	public static EventSys Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EventSys();
			}
			return _instance;
			
		}
	}

	/// <summary>
	/// Only the first registration for a type is kept; later calls for that type are ignored rather
	/// than replacing it.
	/// </summary>
	public void RegisterEvent(EventSysType type, EventCallBack TriggerEvents, GameObject Mono)
	{
		if (!_CallBackList.ContainsKey(type))
		{
			CallBackStruct cbs = new CallBackStruct();
			cbs._callBack = TriggerEvents;
			_CallBackList.Add(type, cbs);
			_MsgList.Add(type, Mono);
			_EventUpdataLock.Add(type, false);
		}
	}

	public void SetEvent(EventSysType type, System.Object p1, System.Object p2)
	{
		if (_CallBackList.ContainsKey(type))
		{
			if (_MsgList[type] != null && _MsgList[type].activeSelf == true)
			{
				_CallBackList[type]._callBack(p1, p2);

			}
			else
			{
				// Another deferred call before delivery overwrites these, so only the latest
				// arguments reach the callback.
				_CallBackList[type].param1 = p1;
				_CallBackList[type].param2 = p2;

				_EventUpdataLock[type] = true;
			}
			
		}
	}

	public void Update()
	{
		foreach (KeyValuePair<EventSysType, bool> e in _EventUpdataLock)
		{
			if (e.Value == true)
			{
				if (_MsgList[e.Key] != null && _MsgList[e.Key].activeInHierarchy == true)
				{
					_CallBackList[e.Key]._callBack(_CallBackList[e.Key].param1, _CallBackList[e.Key].param2);

					// Cleared only once fired; while the window is still hidden the event stays
					// pending and is retried on the next Update.
					_EventUpdataLock[e.Key] = false;
					// At most one pending event is delivered per Update call.
					break;
				}
			}

		}
	}

}
