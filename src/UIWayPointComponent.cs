/*
 * Way-point arrow panel that points from the player's character toward the last enemy group.
 * SetWayRotation places a target marker five world units from the character, in the enemy's
 * horizontal direction. It maps both positions into NGUI space and turns the arrow to face the
 * marker. Update checks the game state every frame and hides or closes the arrow during
 * settlement, skills, stopped level time and several space types.
 */
using UnityEngine;

public class UIWayPointComponent : BaseWinPanel
{

    GameObject WayPointGameObj;

    GameObject TargetPoint;

    public override void Show()
    {
        base.Show();
        // An aspect ratio below 1.66 picks x -500, otherwise -583: 16:10 gives 1.6 and -500, while
        // 16:9 gives about 1.78 and -583.
        if (Screen.width / (float)Screen.height < (float)1.66)
        {
            transform.localPosition = new Vector3(-500, -321, 0);
        }
        else
        {
            transform.localPosition = new Vector3(-583, -321, 0);
        }

    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        WayPointGameObj = transform.Find("Point").gameObject;
        TargetPoint = transform.Find("TargetPoint").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetWayRotation(Vector3 targetPoint)
    {

        Vector3 localPosition = ManualAutoPlayModuleManager.LastEnemyGroupPos;
        localPosition = new Vector3(localPosition.x, cCharacterManager.Instance.Manual.mWorldPosition.y, localPosition.z);
                Vector3 toEnemy = localPosition - cCharacterManager.Instance.Manual.Root.transform.position;
        // Height is dropped so that only the horizontal offset sets the direction.
        toEnemy = new Vector3(toEnemy.x, 0f, toEnemy.z);
        // The marker sits 5 units out: a player at (0,0,0) and an enemy at (10,3,0) put it at
        // (5,0,0). If the enemy is straight above or below, the direction normalises to zero and
        // the marker lands on the player.
        localPosition = cCharacterManager.Instance.Manual.Root.transform.position + toEnemy.normalized * 5.0f;
        Vector3 ngui_localPosition = cWndManager.CalcWorldPositionToNGUI(localPosition);
        Vector3 ngui_manualPosition = cWndManager.CalcWorldPositionToNGUI(cCharacterManager.Instance.Manual.Root.transform.position);

        // Z is zeroed so both points lie in the UI plane before the arrow's LookAt.
        ngui_localPosition = new Vector3(ngui_localPosition.x, ngui_localPosition.y, 0);
        ngui_manualPosition = new Vector3(ngui_manualPosition.x, ngui_manualPosition.y, 0);
        TargetPoint.transform.localPosition = ngui_localPosition;
        WayPointGameObj.transform.localPosition = ngui_manualPosition;
        WayPointGameObj.transform.LookAt(TargetPoint.transform.position);
    }

    void Update()
    {
        BindMaunalPos();
    }

    void BindMaunalPos()
    {
        //如果在战斗中,并且没有结算.技能释放时,把指示箭头隐藏.
        if (cCharacterManager.Instance.Manual == null || cCharacterManager.Instance.Manual.Root == null || LevelConditionManager.IsSettle == true || GameSkillSelect.m_s_bIsExceShipSkill || LevelTimeModule.TimeRun == false || GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsGrabSpace() || GameWorld.Instance.IsWuDaoHuiSpace() || GameWorld.Instance.IsJudianSpace() || GameWorld.Instance.IsJiangHuSpace() || GameWorld.Instance.IsDualSpace() || (GameWorld.Instance.IsActivitySpace() && AllWndInstance.Instance.FormationWndInstance.space.ActivityType.Value == 6))
        {
            WayPointGameObj.SetActive(false);
            TargetPoint.SetActive(false);
        }
        else
        {
            // Each link of the behaviour chain is null-checked before the state test; in the skill
            // state the arrow is hidden and the resident way-point window is destroyed.
            if (cCharacterManager.Instance.Manual.m_pBehaveControl != null && cCharacterManager.Instance.Manual.m_pBehaveControl.m_pCurCharacterBehave != null &&
                     cCharacterManager.Instance.Manual.m_pBehaveControl.m_pCurCharacterBehave.GetCurState() != null &&
                     cCharacterManager.Instance.Manual.m_pBehaveControl.m_pCurCharacterBehave.GetCurState().GetEnState() == En_CharacterStateMask.ENCHARACTERSTATE_SKILL)
            {
                WayPointGameObj.SetActive(false);
                //关闭自己
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WAYPOINT_WND);
            }

            WayPointGameObj.SetActive(true);
        }

    }
}
