/// <summary>
/// Base of the role board panels: SetData keeps the id of the servant shown (_id). While the
/// panel listens (AddEventListener to RemoveEventListener) a change of the bag calls
/// _OnPackageChanged and then _OnShengShuiChanged (the levelling materials are kept in the bag),
/// and a change of the servant list calls _OnServantChanged.
/// </summary>
public class UIRoleBoardLeftBase : BaseSubPanelComp
{
    protected ulong _id = 0;

    private ViAsynCallback<ReceiveDataItemProperty> _packageCallback = new ViAsynCallback<ReceiveDataItemProperty>();
    private ViAsynCallback<ReceiveDataServantInPlayerProperty> _servantCallback = new ViAsynCallback<ReceiveDataServantInPlayerProperty>();

    public virtual void SetData(ulong id)
    {
        _id = id;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        _packageCallback.End();
        _servantCallback.End();
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_packageCallback, _OnPackageUpdate);
        Player.LocalPlayer.Property.ServantInPlayerPropertyList.UpdateArrayCallbackList.Attach(_servantCallback, _OnServantUpdate);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _packageCallback.End();
        _servantCallback.End();
    }

    protected virtual void _OnPackageChanged()
    {
    }

    protected virtual void _OnShengShuiChanged()
    {
    }

    protected virtual void _OnServantChanged()
    {
    }

    /// <summary>
    /// The shown servant as the mate views describe it.
    /// </summary>
    protected MateCommonInfo _GetMateCommonInfo(ulong id)
    {
        ServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantProperty(id);
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(servant.TemplateID);
        MateCommonInfo info = new MateCommonInfo(id, servant.TemplateID, hero.DefinitionType, servant.HeroRank, hero.Name, hero.PrefabName, hero.IconName);
        info.SetLocked(false);
        info.SetLevel(servant.HeroLevel);
        info.SetPower(servant.FightPower);
        return info;
    }

    /// <summary>
    /// The servant has the fragments its next star needs.
    /// </summary>
    protected bool _IsCanStarUP()
    {
        return LocalPlayerControler.Instance.IsChipEnoughForStarUP(_id);
    }

    /// <summary>
    /// The servant has the fragments its next quality needs and is not at the top quality.
    /// </summary>
    protected bool _IsCanUpGrade()
    {
        MateCommonInfo info = _GetMateCommonInfo(_id);
        return LocalPlayerControler.Instance.IsChipEnoughForUpGrade(info)
            && LocalPlayerControler.Instance.IsServantQualityNotArrivedMax(info);
    }

    private void _OnPackageUpdate(uint eventID, ReceiveDataItemProperty node)
    {
        _OnPackageChanged();
        _OnShengShuiChanged();
    }

    private void _OnServantUpdate(uint eventID, ReceiveDataServantInPlayerProperty node)
    {
        _OnServantChanged();
    }
}
