/*
 * Turns a task's direct-jump type into a destination. Most types push a child window onto the
 * given controller, and some also set that window's data. The exploration case and the hero-world
 * case move the local player to another space, and some types do nothing at all. No state is kept;
 * each call reads the local player's properties directly.
 */
using UnityEngine;

public class GoToManager
{
	private GoToManager _instance = null;

	public GoToManager()
	{
	}

	public GoToManager instance
	{
		get
		{
			if (_instance == null)
			{
				return _instance;
			}

			return _instance;
		}
	}

	/// <summary>
	/// Dispatches on type alone. vc is the parent that receives each JumpToChild, so it must be
	/// non-null for every window case; the exploration and hero-world cases never touch it.
	/// </summary>
	public static void SwitchTo(ViewController vc, TaskDirectType type, int itemID = 0)
	{
		switch (type)
		{
			case TaskDirectType.Task_Direct_TaskWnd:
				break ;
			case TaskDirectType.Task_Direct_LevelWnd:
				{
                    vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_LevelChapter, 1, true);
				}
				break ;
			case TaskDirectType.Task_Direct_CamrpWnd:
				{
					vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_SERVANT, 1, true);
				}
				break ;
			case TaskDirectType.Task_Direct_TowerWnd:
				{
					vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_TOWER_ENTRANCE, 1, true);
				}
				break ;
			// Six types fall through to one destination. SetData follows JumpToChild, so the data
			// is applied to the window this call just opened.
			case TaskDirectType.Task_Direct_JifuWnd:
			case TaskDirectType.Task_Direct_SportWnd:
			case TaskDirectType.Task_Direct_GroupWnd:
			case TaskDirectType.Task_Direct_AllianceWnd: 
			case TaskDirectType.Task_Direct_ChampionshipSignUp: 
            case TaskDirectType.Task_Direct_ChampionshipCheerGame :
			{
				vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_ACTIVITY, 1, true);
                    AllWndInstance.Instance.ActivityWndWndInstance.SetData(ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE);
				}
				break ;
			case TaskDirectType.Task_Direct_LigaWnd2:
				 {
					vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_PVP, 1, true);
				}
				break ;
			case TaskDirectType.Task_Direct_AssistWnd:
				break ;
			case TaskDirectType.Task_Direct_JBPeach:
				{
					vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_DrawCard, 1, true);
					AllWndInstance.Instance.DrawCardWndInstance.SetData(UIDrawCardWnd.DrawCardType.DrawCardType_NONE);	
				}
				break ;
			case TaskDirectType.Task_Direct_Exploration:
				{
                    // Looks up the record for the player's CurrentHangID in the sealed table, then
                    // asks to travel to that record's ShowSpace.
                    HangStruct level= ViSealedDB<HangStruct>.Data((int)Player.LocalPlayer.Property.CurrentHangID);
                    PlayerCellInvoker.GotoSpace(Player.LocalPlayer, (uint)level.ShowSpace);
				}
				break;
			case TaskDirectType.Task_Direct_ServantWnd:
			{
				vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_SERVANT, 1, true);
			}
				break ;
			case TaskDirectType.Task_Direct_MengjingWnd:
			{
				// The hero-world space is entered only when the main window reports that function
				// open. The QiYu check runs first, so its request is sent before the enter
				// request.
				if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_WORLD, true))
				{
					checkRequestQiYuInfo();
					PlayerCellInvoker.OnRequestEnterMSpace(Player.LocalPlayer, (uint)ConstValue.JiangHuSpaceID.Value);
				}
			}
				break;
			case TaskDirectType.Task_Direct_MainCity:
			{
				vc.JumpToChild(WndModuleDefine.WNDMODULE.WND_MAIN, 1, true);
			}
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Asks the server for a QiYu task only when the player has no QiYuID and a nonzero QiYuPoint.
	/// For example, ID 0 with 3 points sends the request, while ID 0 with 0 points, or any nonzero
	/// ID, returns early.
	/// </summary>
	private static void checkRequestQiYuInfo()
	{
		if (Player.LocalPlayer.Property.QiYuID != 0)
		{
			return;
		}
		
		if (Player.LocalPlayer.Property.QiYuPoint == 0)
		{
			return;
		}
		HayDebug.LogError("PlayerReqQiYuTask");
		PlayerCellInvoker.PlayerReqQiYuTask(Player.LocalPlayer);
	}
	
}
