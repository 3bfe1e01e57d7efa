/// <summary>
/// BOSS出场组件
/// </summary>
public class UIBossAppearComponentN : BaseSubPanelComp
{
    UIBossAppearComponent _bossAppearComp;

    public UIBossAppearComponentN()
    { }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Finds the tip component under AnchorCenter/BossAppearTip and sets up its references.
        // BossAppear relies on this having run, since _bossAppearComp stays null until then.
        _bossAppearComp = transform.Find("AnchorCenter/BossAppearTip").GetComponent<UIBossAppearComponent>();
        _bossAppearComp.AddReference();
    }

    public override void AddEventListener() 
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener() 
    {
        base.RemoveEventListener();
    }

    public void BossAppear()
    {
        // The tip is shown first, then its warning starts on the now-visible component.
        _bossAppearComp.Show();
        _bossAppearComp.BossWaring();
    }
}
