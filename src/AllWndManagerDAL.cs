/*
 * Lazily creates one shared instance, and activates the main window through the window manager
 * only while the game world reports being in the big space.
 */
using UnityEngine;

public class AllWndManagerDAL
{
	static AllWndManagerDAL _Instance;
	public static AllWndManagerDAL Instance
	{ 
		get
		{
			if (_Instance == null)
            {
				_Instance = new AllWndManagerDAL();
            }

			return _Instance;
		}
	}
	
    public void ActiveMainUI()
    {
        if (GameWorld.Instance.IsInBigSpace())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN);
        }
    }
	
}
