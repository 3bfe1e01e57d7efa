using System;

/// <summary>
/// A node of the property tree the server keeps in step with the client (an entity's received
/// properties). Start reads the node's whole value, Update reads one change and raises
/// CallbackList (event ID ViDataArrayOperator.Update, this node, the old value or null), then
/// its parent's, up to the root.
/// Wire format: a value node is its plain value (ViIStream layout); see ViReceiveDataStruct,
/// ViReceiveDataArray and ViReceiveDataDictionary for the others.
/// </summary>
public abstract class ViReceiveDataNode
{
	private ViEventAsynList<ViReceiveDataNode, object> _callbackList = new ViEventAsynList<ViReceiveDataNode, object>();

	public ViEventAsynList<ViReceiveDataNode, object> CallbackList { get { return _callbackList; } }

	public ViReceiveDataNode Parent { get; set; }

	public abstract void Start(ViIStream IS, ViEntity entity);

	public abstract void Update(ViIStream IS, ViEntity entity);

	public virtual void End(ViEntity entity)
	{
	}

	/// <summary>Raises this node's callbacks, then its parents'.</summary>
	public void OnUpdateInvoke(object oldValue)
	{
		_callbackList.Invoke((UInt32)ViDataArrayOperator.Update, this, oldValue);
		ViReceiveDataNode parent = Parent;
		while (parent != null)
		{
			parent._callbackList.Invoke((UInt32)ViDataArrayOperator.Update, parent, null);
			parent = parent.Parent;
		}
	}
}
