/// <summary>
/// The union maze's space: its level script's trigger groups create the enemies the maze's answer left standing.
/// </summary>
public class FactionCopyBattleSpace : SpaceBattleProgress
{
    public override void EnterSpace()
    {
        LocalPlayerControler.Instance.BattleStart();
        cMainCameraManager.SetEnableFieldViewAutoFit(true);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);
        base.EnterSpace();
    }
}
