using System;

/// <summary>A slot for one event ID of a ViTupleCaller; End() detaches it.</summary>
public class ViAsynTupleCallback
{
	public delegate void Callback(UInt32 eventId);

	internal ViTupleCaller _caller;
	internal UInt32 _eventId;
	internal Callback _dele;

	public void End()
	{
		if (_caller != null)
			_caller.Detach(this);
		_dele = null;
	}
}
