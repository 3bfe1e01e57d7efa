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
/// The command table of the entity class T: AddFunc binds a command name to its handler, Exec
/// runs the handler of a name (false when there is none or it rejects the arguments).
/// </summary>
public class ViEntityCommandInvoker<T>
{
	public delegate bool DeleExec(T entity, List<string> paramList);

	private static Dictionary<string, DeleExec> _funcs = new Dictionary<string, DeleExec>();

	public static void AddFunc(string name, DeleExec func)
	{
		_funcs[name] = func;
	}

	public static bool Exec(T entity, string name, List<string> paramList)
	{
		DeleExec func;
		if (entity == null || name == null || !_funcs.TryGetValue(name, out func))
			return false;
		return func(entity, paramList ?? new List<string>());
	}
}
