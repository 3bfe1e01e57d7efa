using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// A node of the property tree the server keeps in step with the client (an entity's received
/// properties). Start reads the node's whole value, Update reads one change and raises
/// CallbackList (event ID ViDataArrayOperator.Update, this node, the old value or null), then
/// its parents', up to the root.
/// A struct node (the game's ReceiveData* classes and the entities' *ReceiveProperty roots) is
/// just a subclass whose public fields of node types are its children, in declaration order, base
/// class first: Start reads every child in that order; Update reads the UInt16 index of a child,
/// then that child's update. The value, array and dictionary nodes override Start and Update
/// (see ViReceiveDataValueNode, ViReceiveDataArray, ViReceiveDataDictionary).
/// For a root: StartProperty reads it whole, OnPropertyUpdate reads updates until the stream ends.
/// </summary>
public class ViReceiveDataNode
{
	private ViEventAsynList<ViReceiveDataNode, object> _callbackList = new ViEventAsynList<ViReceiveDataNode, object>();
	private List<ViReceiveDataNode> _children;

	public ViEventAsynList<ViReceiveDataNode, object> CallbackList { get { return _callbackList; } }

	public ViReceiveDataNode Parent { get; set; }

	/// <summary>A struct node is made with its child nodes, so a node made by the code (a preview's empty record) reads
	/// as zeros.</summary>
	public ViReceiveDataNode()
	{
		_children = _CollectChildren();
	}

	/// <summary>The child nodes of a struct node (none for the other kinds).</summary>
	private List<ViReceiveDataNode> Children
	{
		get
		{
			if (_children == null)
				_children = _CollectChildren();
			return _children;
		}
	}

	public virtual void Start(ViIStream IS, ViEntity entity)
	{
		List<ViReceiveDataNode> children = Children;
		for (int i = 0; i < children.Count; ++i)
			children[i].Start(IS, entity);
	}

	public virtual void Update(ViIStream IS, ViEntity entity)
	{
		UInt16 index;
		if (!IS.Read(out index) || index >= Children.Count)
			return;
		Children[index].Update(IS, entity);
	}

	public virtual void End(ViEntity entity)
	{
		List<ViReceiveDataNode> children = Children;
		for (int i = 0; i < children.Count; ++i)
			children[i].End(entity);
	}

	public void StartProperty(UInt16 channelMask, ViIStream IS, ViEntity entity)
	{
		Start(IS, entity);
	}

	public void OnPropertyUpdate(byte channel, ViIStream IS, ViEntity entity)
	{
		while (IS.RemainLength > 0)
		{
			int remain = IS.RemainLength;
			Update(IS, entity);
			if (IS.RemainLength >= remain)
				break;
		}
	}

	public void EndProperty(ViEntity entity)
	{
		End(entity);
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

	private List<ViReceiveDataNode> _CollectChildren()
	{
		List<Type> types = new List<Type>();
		for (Type type = GetType(); type != null && type != typeof(ViReceiveDataNode); type = type.BaseType)
			types.Insert(0, type);
		List<ViReceiveDataNode> children = new List<ViReceiveDataNode>();
		for (int t = 0; t < types.Count; ++t)
		{
			FieldInfo[] fields = types[t].GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			Array.Sort(fields, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
			for (int i = 0; i < fields.Length; ++i)
			{
				if (!typeof(ViReceiveDataNode).IsAssignableFrom(fields[i].FieldType) || fields[i].IsInitOnly)
					continue;
				ViReceiveDataNode child = (ViReceiveDataNode)fields[i].GetValue(this);
				if (child == null)
				{
					child = (ViReceiveDataNode)Activator.CreateInstance(fields[i].FieldType);
					fields[i].SetValue(this, child);
				}
				child.Parent = this;
				children.Add(child);
			}
		}
		return children;
	}
}
