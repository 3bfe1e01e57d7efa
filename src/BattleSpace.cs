/// <summary>
/// The progress of a level battle (guide, battle, elite, hang and store spaces): on entry the local
/// player's battle starts, the camera follows the manual hero and the heroes take the guard
/// formation, as the activity space does for its ordinary types.
/// </summary>
public class BattleSpace : SpaceBattleProgress
{
    public override void EnterSpace()
    {
        LocalPlayerControler.Instance.BattleStart();
        cMainCameraManager.SetEnableFieldViewAutoFit(true);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);

        if (m_pBattleFormation != null)
        {
            m_pBattleFormation.Clear();
        }
        m_pBattleFormation = new HayBattleFormation();
        ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, false);

        base.EnterSpace();
    }
}
