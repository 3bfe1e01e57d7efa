using System.Collections.Generic;

/// <summary>
/// The windows whose shade stays dimmed (0.1 alpha) once opened, instead of clearing.
/// </summary>
public class WinShadeDLL
{
	static WinShadeDLL _instance;
	HashSet<int> _registered = new HashSet<int>();

	public static WinShadeDLL Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new WinShadeDLL();
			}
			return _instance;
		}
	}

	public void RegisterWin(WndModuleDefine.WNDMODULE type)
	{
		_registered.Add((int)type);
	}

	public bool IsRegWin(int winType)
	{
		return _registered.Contains(winType);
	}
}
