// Stand-in for NGUI's EventDelegate: a callback list entry (a delegate, or a method named on a MonoBehaviour).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public bool oneShot;
	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCachedCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target { get { return mTarget; } set { mTarget = value; mCachedCallback = null; } }
	public string methodName { get { return mMethodName; } set { mMethodName = value; mCachedCallback = null; } }

	public bool isValid
	{
		get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
	}

	public bool isEnabled
	{
		get
		{
			if (mCachedCallback != null) return !(mCachedCallback.Target is MonoBehaviour mb) || mb == null || mb.enabled;
			return mTarget != null && mTarget.enabled;
		}
	}

	public void Set(Callback call)
	{
		mCachedCallback = call;
		mTarget = call != null ? call.Target as MonoBehaviour : null;
		mMethodName = call != null ? call.Method.Name : null;
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		mCachedCallback = null;
	}

	public bool Execute()
	{
		if (mCachedCallback != null) { mCachedCallback(); return true; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (m == null) return false;
		m.Invoke(mTarget, null);
		return true;
	}

	public void Clear() { mTarget = null; mMethodName = null; mCachedCallback = null; }

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback cb) return mCachedCallback != null ? mCachedCallback.Equals(cb) : (mTarget == cb.Target as MonoBehaviour && mMethodName == cb.Method.Name);
		if (obj is EventDelegate del) return mTarget == del.mTarget && mMethodName == del.mMethodName && Equals(mCachedCallback, del.mCachedCallback);
		return false;
	}

	public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	public override string ToString() { return mTarget != null ? mTarget.GetType().Name + "/" + mMethodName : mMethodName ?? "[delegate]"; }

	/// Calls every valid delegate of the list once; one-shot ones are removed after their call.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count;)
		{
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt(i); continue; }
			del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot) { list.RemoveAt(i); continue; }
			++i;
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list != null)
			foreach (EventDelegate del in list)
				if (del != null && del.isValid) return true;
		return false;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(callback)) return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(ev)) return;
		ev.oneShot = oneShot;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
		return false;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
		return false;
	}
}
