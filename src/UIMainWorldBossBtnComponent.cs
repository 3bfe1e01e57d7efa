/*
 * Shows the world boss button, its countdown and its effect by comparing the seconds of the
 * current server day with begin and end times read in init. init must run first: it finds the
 * child objects and hooks the click, and only after that does OnEnable start the once-a-second
 * poll, which OnDisable stops. Outside JiangHu, a click asks to enter the JiangHu space. Inside
 * it, a click walks the player to the world boss NPC. Tips cover a locked feature, an early click
 * or a finished fight.
 */
using UnityEngine;
using System.Collections;


public class UIMainWorldBossBtnComponent : MonoBehaviour
{
    /// <summary>
    /// Start and end of the boss fight in seconds of the day, set by init.
    /// </summary>
    private int mBeginWorldBossTs = 0;
    private int mEndWorldBossTs = 0;
    public GameObject RootContainer;
    private UILabel WSLabel;
    private GameObject Effect_shijieboss;
    private bool isInit = false;
    private bool isInJiangHu;
    
    public void init(bool isInJiangHu = true)
    {
        this.isInJiangHu = isInJiangHu;
        RootContainer = transform.Find("RootContainer").gameObject;
        Effect_shijieboss = RootContainer.transform.Find("Effect_shijieboss").gameObject;
        WSLabel = RootContainer.transform.Find("Label").GetComponent<UILabel>();
        // Divided by 100, like the server time in the poll, so both are compared in the same unit.
        mBeginWorldBossTs = ConstValue.WorldBossBeginTime.Value / 100;
        mEndWorldBossTs = ConstValue.WorldBossEndTime.Value / 100;
        AddEventListener();
        isInit = true;
        this.gameObject.SetActive(true);
        // The explicit call starts the poll even when SetActive(true) raises no enable event
        // because the object was already active.
        OnEnable();
        AllWndInstance.Instance.WorldBossWnd.RequestRankInfo();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(this.gameObject).onClick = OnBtnClick;
    }

    public void RemoveEventListener()
    {
    }

    void OnBtnClick(GameObject go)
    {
        // A locked feature shows its tip and the click stops there.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WORLD_BOSS))
            return;
        // ServerTime modulo 8640000, divided by 100, gives the seconds of the current day: a
        // remainder of 7200000 gives 72000, which is 20:00.
        int ts = (int)(ViTimerInstance.ServerTime % 8640000 / 100);
        // An early click shows the start-time tip but still goes on to the enter or move step
        // below.
        if (ts < mBeginWorldBossTs)
        {
            ShowTipsCDTime();
        }
        // Outside JiangHu, the click sets world boss as the lobby's direction and asks to enter
        // the JiangHu space. Inside it, a finished fight gets a notice; otherwise the player is
        // moved to the world boss NPC.
        if (!isInJiangHu)
        {
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.JiangHuDirect = TaskDirectType.TASK_TYPE_WORLD_BOSS;
            PlayerCellInvoker.OnRequestEnterMSpace(Player.LocalPlayer, (uint) ConstValue.JiangHuSpaceID.Value);
        }
        else
        {
            if (ts > mEndWorldBossTs)
            {
                string Note = ViSealedDB<UITextStruct>.GetData(103270).Name;
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, Note);
                return;
            }
            MissionManager.MovePlayerToNPCType(NPCTypeStruct.NPCType.NPC_TYPE_WORLD_BOSS);
        }
    }

    void ShowTipsCDTime()
    {
        // Formats the start as HH:mm: 72000 s gives hour 20 and minute 0, shown as 20:00.
        int hour = mBeginWorldBossTs / 3600;
        int minute = (mBeginWorldBossTs % 3600) / 60;
        string time = hour.ToString("D2") + ":" + minute.ToString("D2");
        string Note = string.Format(ViSealedDB<UITextStruct>.Data(3056).Name, time);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, Note);
    }

    private IEnumerator CdCoroutine()
    {
        // Each new poll starts with the effect hidden; it turns on only while the fight runs and
        // the boss has HP left.
        Effect_shijieboss.SetActive(false);
        while (true)
        {
            int serverTs = (int)(ViTimerInstance.ServerTime % 8640000 / 100);
            // The button shows from 300 s before the start: with a start of 72000 and a server
            // time of 71850, the label counts down 150 s as 02:30.
            if (serverTs > mBeginWorldBossTs - 300)
            {
                RootContainer.SetActive(true);
                this.gameObject.SetActive(true);
                if (serverTs < mBeginWorldBossTs)
                {
                    int minute = (mBeginWorldBossTs - serverTs)/60;
                    int second = (mBeginWorldBossTs - serverTs)%60;
                    WSLabel.text = ViSealedDB<UITextStruct>.Data(3063).Name + "\n"+ minute.ToString("d2") +":"+second.ToString("d2");                    
                }
                else
                {
                    if (serverTs < mEndWorldBossTs)
                    {
						if (AllWndInstance.Instance.WorldBossWnd.BossHp>0) {
							WSLabel.text = ViSealedDB<UITextStruct>.Data(3063).Name; 
							Effect_shijieboss.SetActive(true);							
						}

                    }
                    else
                    {
                        // Exactly at the end second neither branch runs, so the label and effect
                        // keep their state for that tick.
                        if (serverTs > mEndWorldBossTs)
                        {
                            if (!isInJiangHu)
                            {
                                if (AllWndInstance.Instance.MainWndInstance.Comp != null)
                                {
                                    AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshWorldBossChanglleItem(false);
                                }
                            }
                            Effect_shijieboss.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                // Outside JiangHu, deactivating this object fires OnDisable, which stops this
                // loop, so the button stays hidden until something enables it again.
                if (!isInJiangHu)
                {
                    RootContainer.SetActive(false);
                    this.gameObject.SetActive(false);
                }
                else
                {
                    RootContainer.SetActive(true);
                    this.gameObject.SetActive(true);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    void OnEnable()
    {
        // Before init the fields are unset, so enabling does nothing until init has run.
        if (isInit && this.gameObject.activeInHierarchy)
        {
            StartCoroutine(CdCoroutine());
        }
    }

    void OnDisable()
    {
        // Stops the poll; the next enable starts a new one.
        StopAllCoroutines();
    }
}
