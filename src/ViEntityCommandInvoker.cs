using System;
using System.Collections.Generic;

/// <summary>
/// Typed command lines ("name arg arg ...", e.g. from the GM console) sent to an entity:
/// each entity class's invoker registers its Exec here, and Exec tries them in registration order
/// until one handles the command.
/// </summary>
public static class ViEntityCommandInvoker
{
	public delegate bool DeleExec(ViEntity entity, string name, List<string> paramList);

	private static List<DeleExec> _execs = new List<DeleExec>();

	public static void Register(DeleExec exec)
	{
		if (exec != null && !_execs.Contains(exec))
			_execs.Add(exec);
	}

	public static bool Exec(ViEntity entity, string name, List<string> paramList)
	{
		for (int i = 0; i < _execs.Count; ++i)
		{
			if (_execs[i](entity, name, paramList))
				return true;
		}
		return false;
	}
}

/// <summary>
/// The command table of the entity class T: AddFunc binds a command name to a handler (a name may
/// have several, overloads told apart by their arguments, e.g. ".AddItem id" and ".AddItem id count"),
/// Exec tries the handlers of a name in the order they were added until one accepts the arguments
/// (false when there is none or all reject them).
/// </summary>
public class ViEntityCommandInvoker<T>
{
	public delegate bool DeleExec(T entity, List<string> paramList);

	private static Dictionary<string, List<DeleExec>> _funcs = new Dictionary<string, List<DeleExec>>();

	public static void AddFunc(string name, DeleExec func)
	{
		List<DeleExec> funcs;
		if (!_funcs.TryGetValue(name, out funcs))
		{
			funcs = new List<DeleExec>();
			_funcs[name] = funcs;
		}
		if (!funcs.Contains(func))
			funcs.Add(func);
	}

	public static bool Exec(T entity, string name, List<string> paramList)
	{
		List<DeleExec> funcs;
		if (entity == null || name == null || !_funcs.TryGetValue(name, out funcs))
			return false;
		for (int i = 0; i < funcs.Count; ++i)
		{
			if (funcs[i](entity, paramList ?? new List<string>()))
				return true;
		}
		return false;
	}
}
