using System;

/// <summary>
/// Runs the server's calls on one entity: Start creates the entity from its property data,
/// property updates go to OnPropertyUpdate*, OnMessage dispatches a call by its function index,
/// End removes the entity.
/// </summary>
public abstract class ViRPCExecer
{
	public abstract UInt64 ID();

	public abstract ViRPCEntity Entity { get; }

	public abstract void Start(UInt64 ID, ViEntityManager entityManager, UInt16 channelMask, ViIStream IS);

	public abstract void End(ViEntityManager entityManager);

	public virtual void OnPropertyUpdateStart(byte channel)
	{
	}

	public virtual void OnPropertyUpdate(byte channel, ViIStream IS)
	{
	}

	public virtual void OnPropertyUpdateEnd(byte channel)
	{
	}

	/// <summary>A function index the entity's execer does not know.</summary>
	public virtual void OnMessage(UInt16 funcIdx, ViIStream IS)
	{
		ViDebuger.Warning("ViRPCExecer.OnMessage: unknown function", funcIdx, "for entity", ID());
	}
}
