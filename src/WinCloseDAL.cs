using System.Collections.Generic;

/// <summary>
/// The windows registered here are tracked as they open and close: which of them are open now, in
/// the order they were opened.
/// </summary>
public class WinCloseDAL
{
	static WinCloseDAL _instance;
	HashSet<int> _registered = new HashSet<int>();
	List<int> _opened = new List<int>();

	public static WinCloseDAL Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new WinCloseDAL();
			}
			return _instance;
		}
	}

	public List<int> OpenedWins
	{
		get { return _opened; }
	}

	public void RegisterWin(WndModuleDefine.WNDMODULE type)
	{
		_registered.Add((int)type);
	}

	// Windows that were not registered are ignored.
	public void OpenWin(int winType)
	{
		if (_registered.Contains(winType) && !_opened.Contains(winType))
		{
			_opened.Add(winType);
		}
	}

	public void CloseWin(int winType)
	{
		_opened.Remove(winType);
	}
}
