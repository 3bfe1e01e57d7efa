using System.Collections.Generic;

/// <summary>The command table of the game units (ViGameUnit); Start registers it.</summary>
public class ViGameUnitCommandInvoker : ViEntityCommandInvoker<ViGameUnit>
{
	public static void Start()
	{
		ViEntityCommandInvoker.Register(Exec);
	}

	public static bool Exec(ViEntity entity, string name, List<string> paramList)
	{
		ViGameUnit unit = entity as ViGameUnit;
		if (unit == null)
			return false;
		return ViEntityCommandInvoker<ViGameUnit>.Exec(unit, name, paramList);
	}
}
