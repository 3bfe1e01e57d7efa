/*
 * Carries an event name and an untyped payload; without arguments the name becomes the runtime
 * type's full name, so each subclass gets a distinct name.
 */
using UnityEngine;

public class BaseEventObject : iSimpleManagedObjectInterface
{
	public object eventValue;
	public string sEventName;

    /// <summary>  
    /// 构造函数  
    /// </summary>  
    public BaseEventObject()
    {
        sEventName = this.GetType().FullName;
    }

	/// <summary>  
	/// 构造函数  
	/// </summary>  
	public BaseEventObject(string eventName, object ev)
    {
        eventValue = ev;
        sEventName = eventName;
    }

   
}
