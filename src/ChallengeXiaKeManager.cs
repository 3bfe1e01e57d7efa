/*
 * Tracks the daily hero-challenge schedule held in the SwordFightHeroStruct table, spawns and
 * removes the challenge NPC, and keeps the challenge panel labels, effect and red point in step
 * with server time. Server messages enter through UpdateChallengeXiaKeInfo or
 * UpdatePlayerFightHeroMessage, which set the current challenge and hero IDs and the start and end
 * seconds and then restart the once-per-second SecondCall timer. SecondCall compares the current
 * second of day with that window and moves CurrentState between BEFORE, START and NEXT, with END
 * set when no later row remains today. BeginChallengeXiaKeToDo reads that state to choose between
 * a notice and walking the player to the NPC.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeXiaKeManager : MonoBehaviour
{
	/// <summary>
	/// Drives both SecondCall's label choice and BeginChallengeXiaKeToDo's response; START means
	/// the current window is open.
	/// </summary>
	public enum StateType
	{
		STATE_TYPE_BEFORE,
		STATE_TYPE_START,
		STATE_TYPE_NEXT,
		STATE_TYPE_END
	}

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it points at the live component or is null.
	/// </summary>
	private static ChallengeXiaKeManager mInstance;

	private uint CurrentChallengeID;

	private uint CurrentHeroID;

	private int mtargetNPCID;

	/// <summary>
	/// Start and end of the current challenge window, in the same seconds-of-day units SecondCall
	/// computes from server time.
	/// </summary>
	private int mStartChallengeTime;

	private int mEndChallengeTime;

	public bool IsNpcTalkWndShow;

	/// <summary>
	/// Earliest start second over all table rows with a nonzero ID, filled by CheckOutTimeRange;
	/// SecondCall uses it to choose between BEFORE and NEXT.
	/// </summary>
	public int mMinStartChallenge;

	/// <summary>
	/// Despite its name this holds the latest end second, not the latest start.
	/// </summary>
	public int mMaxStartChallenge;

	/// <summary>
	/// True after CheckStartChallengeInfo finds no row starting later today.
	/// </summary>
	private bool TodayMaxCount = true;

	private bool IsReusetHeroInfo;

	private ChallengeXiaKeManager.StateType CurrentState;

	private string mCurrentHeroName = string.Empty;

	public static ChallengeXiaKeManager Instance
	{
		get
		{
			return ChallengeXiaKeManager.mInstance;
		}
		set
		{
			ChallengeXiaKeManager.mInstance = value;
		}
	}

	/// <summary>
	/// Adds the component only when the GameObject is non-null and no instance exists yet; Awake
	/// then publishes it through Instance.
	/// </summary>
	public static void Init(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		if (ChallengeXiaKeManager.mInstance != null)
		{
			return;
		}
		go.AddComponent<ChallengeXiaKeManager>();
	}

	private void Awake()
	{
		ChallengeXiaKeManager.mInstance = this;
	}

	private void OnDestroy()
	{
		ChallengeXiaKeManager.mInstance = null;
	}

	/// <summary>
	/// A positive HeroCreateTime means a challenge is already running: its start second is taken
	/// from that timestamp with the same modulo and division SecondCall applies to server time, and
	/// the end adds the row's ContinueTime divided by 100. Otherwise the next window is looked up
	/// from the table. CheckOutTimeRange must run before the timer restarts, because the first
	/// SecondCall fires at once and reads mMinStartChallenge.
	/// </summary>
	public void UpdateChallengeXiaKeInfo(uint FightID, uint HeroID, long HeroCreateTime)
	{
		if (HeroCreateTime > 0L)
		{
			this.CurrentChallengeID = FightID;
			this.CurrentHeroID = HeroID;
			this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_START;
			this.mStartChallengeTime = (int)(HeroCreateTime % 8640000L / 100L);
			SwordFightHeroStruct data = ViSealedDB<SwordFightHeroStruct>.GetData(this.CurrentChallengeID);
			if (data != null)
			{
				this.mEndChallengeTime = this.mStartChallengeTime + data.ContinueTime / 100;
			}
			AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChallengeXiaKeId = this.CurrentChallengeID;
			this.TodayMaxCount = false;
			this.CheckLoadXiaKeNPC();
			// The red point and effect come on only while the player has not already won this
			// window.
			if (!ChallengeXiaKeManager.Instance.CheckIsUnEnableToChanllenge())
			{
				if (QiYuComp.Instance)
				{
					QiYuComp.Instance.Effect_qiyu.SetActive(true);
				}
				RedPoint.instance.SetTipCondition(TipCondition.ChallengeHero, true);
			}
			else
			{
				RedPoint.instance.SetTipCondition(TipCondition.ChallengeHero, false);
			}
		}
		else
		{
			this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_BEFORE;
			this.CheckStartChallengeInfo();
		}
		this.CheckOutTimeRange();
		// Cancelling first keeps repeated server messages from stacking several SecondCall timers.
		base.CancelInvoke("SecondCall");
		base.InvokeRepeating("SecondCall", 0f, 1f);
	}

	/// <summary>
	/// Picks the row with the nearest start later than now; nearestWait of zero marks nothing found
	/// yet, which works because each wait here is positive. With now at 36000 and rows starting at
	/// 43200 and 72000, the waits are 7200 and 36000 and the first row wins. If no row starts
	/// later, the timer is cancelled, the no-more-challenges texts are shown and the state becomes
	/// END.
	/// </summary>
	private void CheckStartChallengeInfo()
	{
		int secondOfDay = (int)(ViTimerInstance.ServerTime % 8640000uL / 100uL);
		int nearestWait = 0;
		this.TodayMaxCount = true;
		using (List<SwordFightHeroStruct>.Enumerator rows = ViSealedDB<SwordFightHeroStruct>.Datas.GetEnumerator())
		{
			while (rows.MoveNext())
			{
				SwordFightHeroStruct row = rows.Current;
				int startSecond = row.DayStartTime / 100;
				if (startSecond > secondOfDay)
				{
					this.TodayMaxCount = false;
					int wait = startSecond - secondOfDay;
					if (nearestWait == 0)
					{
						nearestWait = wait;
						this.CurrentChallengeID = (uint)row.ID;
					}
					else if (wait < nearestWait)
					{
						nearestWait = wait;
						this.CurrentChallengeID = (uint)row.ID;
					}
				}
			}
		}
		if (this.TodayMaxCount)
		{
			base.CancelInvoke("SecondCall");
			RedPoint.instance.SetTipCondition(TipCondition.ChallengeHero, false);
			if (QiYuComp.Instance)
			{
				QiYuComp.Instance.LabXiakeStartTime.text = ViSealedDB<UITextStruct>.Data(52030).Name;
				QiYuComp.Instance.LabXiaKeDesc.text = ViSealedDB<UITextStruct>.Data(684).Name;
			}
			this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_END;
			return;
		}
		SwordFightHeroStruct data = ViSealedDB<SwordFightHeroStruct>.GetData(this.CurrentChallengeID);
		if (data != null)
		{
			this.mStartChallengeTime = data.DayStartTime / 100;
			this.mEndChallengeTime = this.mStartChallengeTime + data.ContinueTime / 100;
		}
	}

	/// <summary>
	/// Runs only in the JiangHu space; takes the first function-NPC trigger whose NPC type is the
	/// challenge type, remembers its ID for later lookup and destruction, and spawns it only when
	/// no NPC with that ID exists yet.
	/// </summary>
	private void CheckLoadXiaKeNPC()
	{
		if (!GameWorld.Instance.IsJiangHuSpace())
		{
			return;
		}
		List<TriggerObjectStruct> triggerObjectListByMap = LevelMainLogicModule.GetTriggerObjectListByMap(ConstValue.JiangHuSpaceID.Value);
		foreach (TriggerObjectStruct trigger in triggerObjectListByMap)
		{
			if (trigger != null && trigger.Type == (int)LevelMainLogicModule.TRIGGERTYPE.TRIGGER_FUNC_NPC)
			{
				NPCTypeStruct data = ViSealedDB<NPCTypeStruct>.GetData(trigger.ID);
				if (data == null)
				{
					continue;
				}
				if (data.NPCTypeID.Value == (int)NPCTypeStruct.NPCType.NPC_TYPE_CHALLENGE_XIAKE)
				{
					this.mtargetNPCID = trigger.ID;
					iCharacterControllerBaseInterface npc = cCharacterManager.Instance.GetNpc((uint)trigger.ID);
					if (npc == null)
					{
						this.ToggleXiaKeNPC(true, null, trigger, data);
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// With show false nothing happens. An existing character is reactivated; otherwise the NPC is
	/// built from the current hero's data, with the monster ID formed as 9010000 plus the hero ID
	/// (hero 12 gives 9010012) and the trigger position scaled by 0.01.
	/// </summary>
	private void ToggleXiaKeNPC(bool show, iCharacterControllerBaseInterface character, TriggerObjectStruct tos, NPCTypeStruct npcStruct)
	{
		if (show)
		{
			if (character != null)
			{
				character.Root.SetActive(true);
			}
			else
			{
				HeroStruct data = ViSealedDB<HeroStruct>.GetData(this.CurrentHeroID);
				if (data != null)
				{
					// The hero name is written into the trigger so CreateHead shows it, and kept
					// for the SecondCall description text.
					tos.Name = data.Name;
					this.mCurrentHeroName = data.Name;
					tos.MonsterID = 9010000 + (int)this.CurrentHeroID;
					cCharacterManager.Instance.CreateNeutralCharacter((ulong)((long)tos.ID), (uint)tos.MonsterID, new Vector3(tos.Pos.X * 0.01f, tos.Pos.Y * 0.01f, tos.Pos.Z * 0.01f), 1f, tos.Rot.Y, 0, false, 0, false);
					cCharacterManager.Instance.ShowNpc((uint)tos.ID);
					iCharacterControllerBaseInterface npc = cCharacterManager.Instance.GetNpc((uint)tos.ID);
					if (npc != null)
					{
						npc.SetCharacterUUID((uint)tos.ID);
						this.CreateHead(tos, npc);
						npc.AddCharacterTrigger(typeof(NPCTrigger));
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds a head bar holding a single text entry, the trigger name in the NPC color.
	/// </summary>
	private void CreateHead(TriggerObjectStruct data, iCharacterControllerBaseInterface character)
	{
		List<RoleHeadBaseData> list = new List<RoleHeadBaseData>();
		RoleHeadTextData roleHeadTextData = new RoleHeadTextData();
		roleHeadTextData.SetData(2, data.Name, RoleHeadComp.NpcColor, 22);
		list.Add(roleHeadTextData);
		character.CreateHeadName(data.Name, list);
	}

	/// <summary>
	/// The quest effect is switched off only when the NPC is actually found and returned to the
	/// pool.
	/// </summary>
	public void DestroyXiaKeNPC()
	{
		iCharacterControllerBaseInterface npc = cCharacterManager.Instance.GetNpc((uint)this.mtargetNPCID);
		if (npc != null)
		{
			npc.UnbindCharacter();
			PoolManager.Instance.Discard<iCharacterControllerBaseInterface>(npc);
			if (QiYuComp.Instance)
			{
				QiYuComp.Instance.Effect_qiyu.SetActive(false);
			}
		}
	}

	/// <summary>
	/// BEFORE and END show one fixed notice; NEXT, and START when the player already won this
	/// window, show a notice filled with the next start time; only START without a win walks the
	/// player to the NPC. Each notice path also closes the NPC talk window.
	/// </summary>
	public void BeginChallengeXiaKeToDo()
	{
		if (this.CurrentState == ChallengeXiaKeManager.StateType.STATE_TYPE_BEFORE || this.CurrentState == ChallengeXiaKeManager.StateType.STATE_TYPE_END)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(685).Name);
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
		}
		else if (this.CurrentState == ChallengeXiaKeManager.StateType.STATE_TYPE_START)
		{
			if (QiYuComp.Instance)
			{
				QiYuComp.Instance.Effect_qiyu.SetActive(false);
			}
			if (ChallengeXiaKeManager.Instance.CheckIsUnEnableToChanllenge())
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(688).Name, this.NextStartTime()));
				cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
			}
			else
			{
				cCharacterManager.Instance.MainPlayerMoveToNPC((uint)this.mtargetNPCID);
			}
		}
		else if (this.CurrentState == ChallengeXiaKeManager.StateType.STATE_TYPE_NEXT)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(688).Name, this.NextStartTime()));
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
		}
	}

	/// <summary>
	/// The window test is inclusive at both ends. Before the window, a time earlier than every
	/// row's start means BEFORE, otherwise NEXT. Past the end, the state becomes NEXT, the next
	/// window is looked up and the NPC is removed.
	/// </summary>
	public void SecondCall()
	{
		int secondOfDay = (int)(ViTimerInstance.ServerTime % 8640000uL / 100uL);
		if (secondOfDay >= this.mStartChallengeTime && secondOfDay <= this.mEndChallengeTime)
		{
			if (this.CurrentState == ChallengeXiaKeManager.StateType.STATE_TYPE_BEFORE || this.CurrentState == ChallengeXiaKeManager.StateType.STATE_TYPE_NEXT)
			{
				this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_START;
			}
			if (QiYuComp.Instance)
			{
				// Remaining time is end minus now, formatted by GetDateTimeBySec.
				QiYuComp.Instance.LabXiakeStartTime.text = string.Format(ViSealedDB<UITextStruct>.Data(51026).Name, this.GetDateTimeBySec(this.mEndChallengeTime - secondOfDay));
				QiYuComp.Instance.LabXiaKeDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(686).Name, this.mCurrentHeroName);
			}
		}
		else if (secondOfDay < this.mStartChallengeTime)
		{
			RedPoint.instance.SetTipCondition(TipCondition.ChallengeHero, false);
			if (secondOfDay < this.mMinStartChallenge)
			{
				if (QiYuComp.Instance)
				{
					QiYuComp.Instance.LabXiakeStartTime.text = string.Format(ViSealedDB<UITextStruct>.Data(699).Name, this.GetDateTimeBySec(this.mStartChallengeTime - secondOfDay));
					QiYuComp.Instance.LabXiaKeDesc.text = ViSealedDB<UITextStruct>.Data(684).Name;
				}
				this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_BEFORE;
			}
			else
			{
				if (QiYuComp.Instance)
				{
					QiYuComp.Instance.LabXiakeStartTime.text = string.Format(ViSealedDB<UITextStruct>.Data(699).Name, this.GetDateTimeBySec(this.mStartChallengeTime - secondOfDay));
					QiYuComp.Instance.LabXiaKeDesc.text = ViSealedDB<UITextStruct>.Data(687).Name;
				}
				this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_NEXT;
			}
		}
		else if (secondOfDay > this.mEndChallengeTime)
		{
			this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_NEXT;
			RedPoint.instance.SetTipCondition(TipCondition.ChallengeHero, false);
			this.CheckStartChallengeInfo();
			this.DestroyXiaKeNPC();
			if (this.IsNpcTalkWndShow)
			{
				cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
			}
		}
	}

	/// <summary>
	/// Scans every row with a nonzero ID; rowsSeen only flags the first such row, which seeds both
	/// bounds. Rows (start 43200, 1800 long) and (36000, 3600) give min 36000 and max 45000, taking
	/// DayStartTime and ContinueTime after division by 100.
	/// </summary>
	public void CheckOutTimeRange()
	{
		int rowsSeen = 0;
		foreach (SwordFightHeroStruct row in ViSealedDB<SwordFightHeroStruct>.Datas)
		{
			if (row.ID != 0)
			{
				int startSecond = row.DayStartTime / 100;
				int endSecond = row.DayStartTime / 100 + row.ContinueTime / 100;
				if (rowsSeen == 0)
				{
					this.mMinStartChallenge = startSecond;
					this.mMaxStartChallenge = endSecond;
					rowsSeen++;
				}
				else
				{
					if (startSecond < this.mMinStartChallenge)
					{
						this.mMinStartChallenge = startSecond;
					}
					if (endSecond > this.mMaxStartChallenge)
					{
						this.mMaxStartChallenge = endSecond;
					}
				}
			}
		}
	}

	/// <summary>
	/// Splits seconds into hours, minutes and seconds; 3725 gives "01:02:05". Hours are not wrapped
	/// at 24.
	/// </summary>
	private string GetDateTimeBySec(int secs)
	{
		int hours = secs / 3600;
		int minutes = secs % 3600 / 60;
		int seconds = secs % 60;
		return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
	}

	public void GetStartXiaKeInfo()
	{
		PlayerCellInvoker.PlayerRequestSwordFightHeroMessage(Player.LocalPlayer);
	}

	/// <summary>
	/// True when the player's last win came after today's start of the current challenge window;
	/// the stored win time is multiplied by 10 and added as milliseconds to 1 January 1970. False
	/// when the challenge row is missing.
	/// </summary>
	public bool CheckIsUnEnableToChanllenge()
	{
		bool result = false;
		SwordFightHeroStruct data = ViSealedDB<SwordFightHeroStruct>.GetData(ChallengeXiaKeManager.Instance.CurrentChallengeID);
		if (data != null)
		{
			DateTime now = ViTimerInstance.ServerDateTime();
			DateTime windowStart = new DateTime(now.Year, now.Month, now.Day);
			windowStart = windowStart.AddSeconds(data.DayStartTime / 100);
			DateTime lastWinTime = new DateTime(1970, 1, 1).AddMilliseconds(Player.LocalPlayer.Property.LastSwordHeroWinTime.Value * 10L);
			if ((lastWinTime - windowStart).TotalSeconds > 0.0)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Applies the same end-of-window steps as SecondCall, except that the red point is left
	/// unchanged.
	/// </summary>
	public void ChallengeHeroCountMax()
	{
		HayDebug.LogError(":::::::::::::::::::ChallengeHeroCountMaxChallengeHeroCountMax:::::::::::::::::::");
		this.CurrentState = ChallengeXiaKeManager.StateType.STATE_TYPE_NEXT;
		this.CheckStartChallengeInfo();
		this.DestroyXiaKeNPC();
		if (this.IsNpcTalkWndShow)
		{
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
		}
	}

	/// <summary>
	/// Unlike UpdateChallengeXiaKeInfo this takes the window straight from the table row, and the
	/// red point is switched on even when the row is missing.
	/// </summary>
	public void UpdatePlayerFightHeroMessage(uint uiFightID, uint uiFightHeroID)
	{
		HayDebug.LogError("通知:::FightID:" + uiFightID + "uiFightHeroID:" + uiFightHeroID);
		this.CurrentChallengeID = uiFightID;
		this.CurrentHeroID = uiFightHeroID;
		AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChallengeXiaKeId = this.CurrentChallengeID;
		SwordFightHeroStruct data = ViSealedDB<SwordFightHeroStruct>.GetData(uiFightID);
		if (data != null)
		{
			this.mStartChallengeTime = data.DayStartTime / 100;
			this.mEndChallengeTime = this.mStartChallengeTime + data.ContinueTime / 100;
			this.CheckLoadXiaKeNPC();
			this.CheckOutTimeRange();
			base.CancelInvoke("SecondCall");
			base.InvokeRepeating("SecondCall", 0f, 1f);
			if (QiYuComp.Instance)
			{
				QiYuComp.Instance.Effect_qiyu.SetActive(true);
			}
		}
		RedPoint.instance.SetTipCondition(TipCondition.ChallengeHero, true);
	}

	/// <summary>
	/// Earliest start later than now, as "HH:MM"; zero marks none found, so with no later row the
	/// result is "00:00". A start of 45000 gives "12:30".
	/// </summary>
	private string NextStartTime()
	{
		int secondOfDay = (int)(ViTimerInstance.ServerTime % 8640000uL / 100uL);
		int nextStart = 0;
		using (List<SwordFightHeroStruct>.Enumerator rows = ViSealedDB<SwordFightHeroStruct>.Datas.GetEnumerator())
		{
			while (rows.MoveNext())
			{
				SwordFightHeroStruct row = rows.Current;
				int startSecond = row.DayStartTime / 100;
				if (startSecond > secondOfDay)
				{
					if (nextStart == 0)
					{
						nextStart = startSecond;
					}
					else if (startSecond < nextStart)
					{
						nextStart = startSecond;
					}
				}
			}
		}
		int hours = nextStart / 3600;
		int minutes = nextStart % 3600 / 60;
		return string.Format("{0:D2}:{1:D2}", hours, minutes);
	}
}
