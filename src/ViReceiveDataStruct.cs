using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// A received struct: its children are its public fields of node types (ViReceiveDataNode), in
/// declaration order, base class first. Start reads every child in that order; Update reads the
/// UInt16 index of a child, then that child's update. The root of an entity's properties is one of
/// these too: StartProperty reads it whole, OnPropertyUpdate reads updates until the stream ends.
/// </summary>
public class ViReceiveDataStruct : ViReceiveDataNode
{
	private List<ViReceiveDataNode> _children;

	public List<ViReceiveDataNode> Children
	{
		get
		{
			if (_children == null)
				_children = _CollectChildren();
			return _children;
		}
	}

	public override void Start(ViIStream IS, ViEntity entity)
	{
		List<ViReceiveDataNode> children = Children;
		for (int i = 0; i < children.Count; ++i)
			children[i].Start(IS, entity);
	}

	public override void Update(ViIStream IS, ViEntity entity)
	{
		UInt16 index;
		if (!IS.Read(out index) || index >= Children.Count)
			return;
		Children[index].Update(IS, entity);
	}

	public override void End(ViEntity entity)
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

	private List<ViReceiveDataNode> _CollectChildren()
	{
		List<Type> types = new List<Type>();
		for (Type type = GetType(); type != null && type != typeof(ViReceiveDataStruct); type = type.BaseType)
			types.Insert(0, type);
		List<ViReceiveDataNode> children = new List<ViReceiveDataNode>();
		for (int t = 0; t < types.Count; ++t)
		{
			FieldInfo[] fields = types[t].GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			Array.Sort(fields, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
			for (int i = 0; i < fields.Length; ++i)
			{
				if (!typeof(ViReceiveDataNode).IsAssignableFrom(fields[i].FieldType))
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
