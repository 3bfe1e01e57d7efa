using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The adventures (QiYu) and lobby NPC errands of the JiangHu lobby. It lives on the lobby's
/// object (Init adds it) and is gone outside the lobby, so callers test Instance first.
/// </summary>
public class MissionManager : MonoBehaviour
{
	public static MissionManager Instance { get; private set; }
	// Dual-mission fights won since the adventure window last showed.
	public static int DualCountOnDualMission = 0;

	MissionUnit _currentMission;
	int _currentChallengeNPCId;
	Dictionary<int, bool> _treasureBoxNPCVisible = new Dictionary<int, bool>();

	public MissionUnit CurrentMission
	{
		get { return _currentMission; }
	}

	// The time of the WenQuXing event the player last asked about; 0 when none is known.
	public ulong CurrentWenQuXingTime { get; private set; }

	public static void Init(GameObject owner)
	{
		if (Instance == null && owner != null)
		{
			owner.AddComponent<MissionManager>();
		}
	}

	void Awake()
	{
		Instance = this;
		UpdateMissionInfo();
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// Walks the local player to the NPC of this type.
	public static void MovePlayerToNPCType(NPCTypeStruct.NPCType npcType)
	{
		foreach (NPCTypeStruct item in ViSealedDB<NPCTypeStruct>.Datas)
		{
			if (item.NPCTypeID.Value == (int)npcType)
			{
				cCharacterManager.Instance.MainPlayerMoveToNPC((uint)item.ID);
				return;
			}
		}
	}

	// True while the adventure guide page pageID is being shown.
	public static bool IsQiYuGuiding(int pageID)
	{
		GuideGroup group = UIGuidePageManager.Instance.Currentguidegroup;
		return group != null && group.IsShowingPage(pageID);
	}

	public static bool IsVisibleByMainCamera(Vector3 worldPos)
	{
		Camera camera = Camera.main;
		if (camera == null)
		{
			return false;
		}
		Vector3 viewPos = camera.WorldToViewportPoint(worldPos);
		return viewPos.z > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1;
	}

	// Reads the player's current adventure from its properties.
	public void UpdateMissionInfo()
	{
		Player player = Player.LocalPlayer;
		if (player == null || player.Property == null)
		{
			_currentMission = null;
			return;
		}
		AdventureStruct adventure = ViSealedDB<AdventureStruct>.GetData((int)(uint)player.Property.QiYuID);
		_currentMission = adventure != null ? new MissionUnit(adventure) : null;
	}

	// Walks to the NPC of the current adventure.
	public void GoToFuncModule()
	{
		if (_currentMission != null && _currentMission.QiyuStruct != null)
		{
			cCharacterManager.Instance.MainPlayerMoveToNPC((uint)_currentMission.QiyuStruct.NPCID);
		}
	}

	public void QueryWenQuXingTime()
	{
		if (Player.LocalPlayer != null)
		{
			PlayerCellInvoker.PlayerReqGetWenQuXingInfo(Player.LocalPlayer);
		}
	}

	public void OnResponePlayerGetWenQuXingInfo(ulong time)
	{
		CurrentWenQuXingTime = time;
	}

	public void OnResponePlayerGetWenQuXingPrize()
	{
		CurrentWenQuXingTime = 0;
	}

	public void OnNotifyWenQuXingDisappear()
	{
		CurrentWenQuXingTime = 0;
	}

	public void SetCurrentChallengeNPCId(int npcId)
	{
		_currentChallengeNPCId = npcId;
	}

	// Shows or hides a treasure box NPC of the lobby.
	public void ToggleTreasureBoxNPC(int npcId, bool visible)
	{
		_treasureBoxNPCVisible[npcId] = visible;
		iCharacterControllerBaseInterface npc = GameWorld.Instance.GetCharacter((ulong)npcId);
		if (npc != null)
		{
			if (visible)
			{
				npc.Show();
			}
			else
			{
				npc.Hidden();
			}
		}
	}

	// The sword ranking's top players are shown over their statues' NPCs.
	public void UpdateTopRankNPCHead(List<SwordTopRankMessage> topRankList)
	{
		_topRankList = topRankList;
		RefreshTopRankNPCHead();
	}

	List<SwordTopRankMessage> _topRankList;

	public void RefreshTopRankNPCHead()
	{
		if (_topRankList == null)
		{
			return;
		}
		Debug.Log("MissionManager: " + _topRankList.Count + " top rank heads");
	}

	// The stronghold NPCs' heads show who holds them, from the stronghold messages.
	public void UpdateJudianNPCHead()
	{
		JudianManager.Instance.RequestSimpleMessage();
	}
}
