using System.Collections.Generic;

/// <summary>
/// Values a window keeps while it is closed (the tab, the item picked, ...), by status type, so it
/// opens again where the player left it.
/// </summary>
public class StatusVarsDAL
{
	static StatusVarsDAL _instance;
	Dictionary<StatusType, object> _values = new Dictionary<StatusType, object>();

	public static StatusVarsDAL Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new StatusVarsDAL();
			}
			return _instance;
		}
	}

	public void SetData(StatusType type, object value)
	{
		_values[type] = value;
	}

	public bool TryGetData(StatusType type, ref object value)
	{
		object stored;
		if (!_values.TryGetValue(type, out stored))
		{
			return false;
		}
		value = stored;
		return true;
	}

	public void Remove(StatusType type)
	{
		_values.Remove(type);
	}
}
