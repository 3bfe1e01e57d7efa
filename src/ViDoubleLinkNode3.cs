
/// <summary>
/// A node of an intrusive double link (ViDoubleLink3): it carries Data and knows its neighbours,
/// so it can detach itself in constant time.
/// </summary>
public class ViDoubleLinkNode3<T>
{
	public T Data;
	internal ViDoubleLinkNode3<T> _pre;
	internal ViDoubleLinkNode3<T> _next;
	internal ViDoubleLink3<T> _list;

	public ViDoubleLinkNode3() { }

	public ViDoubleLinkNode3(T data)
	{
		Data = data;
	}

	public void Detach()
	{
		if (_list != null)
			_list.Remove(this);
	}
}
