// Stand-in for NGUI's EventDelegate: a callback list entry (a delegate, or a method named on a MonoBehaviour; the
// target and method are serialized, so a view can name them and a copy of the view calls its own copy's method).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	/// Removed from its list after its first call.
	public bool oneShot;
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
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

	/// Calls the delegate, or the named method of the target (a method with parameters gets each parameter's value, and a
	/// view sets none, so each is null, as an unset parameter is); false when there is nothing to call.
	public bool Execute()
	{
		if (mCachedCallback != null) { mCachedCallback(); return true; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (m == null)
		{
			foreach (MethodInfo each in mTarget.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (each.Name == mMethodName && System.Array.TrueForAll(each.GetParameters(), p => !p.ParameterType.IsValueType)) { m = each; break; }
			if (m == null) return false;
		}
		m.Invoke(mTarget, m.GetParameters().Length == 0 ? null : new object[m.GetParameters().Length]);
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback cb) return mCachedCallback != null ? mCachedCallback.Equals(cb) : (mTarget == cb.Target as MonoBehaviour && mMethodName == cb.Method.Name);
		if (obj is EventDelegate del) return mTarget == del.mTarget && mMethodName == del.mMethodName && Equals(mCachedCallback, del.mCachedCallback);
		return false;
	}

	public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	/// Calls every delegate of the list once; one-shot ones are removed after their call. The list may change during the calls.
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

	/// Makes the callback the only entry of the list.
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	/// Adds the callback unless the list holds it already.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(callback)) return d;
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(ev)) return;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
		return false;
	}
}
