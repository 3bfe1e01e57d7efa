using System;

/// <summary>
/// Base of an entity whose received properties are a TProperty tree: Enable gives it its ID, then
/// PreStart, Start and End mark its life.
/// </summary>
public abstract class ViSimpleEntity<TProperty>
{
	private UInt64 _id;

	public UInt64 ID { get { return _id; } }

	public void Enable(UInt64 id)
	{
		_id = id;
	}

	public void PreStart()
	{
	}

	public void Start()
	{
	}

	public void End()
	{
	}
}
