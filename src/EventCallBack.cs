/// <summary>
/// A handler of an EventSys event, called with the event's two parameters.
/// </summary>
public delegate void EventCallBack(object param1, object param2);
