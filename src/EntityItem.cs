/*
 * A selectable entry in a left-side role list. It shows an icon, a selection highlight and a
 * marker that is lit when the local player may operate on this entry's id. AddReference must run
 * before SetData or the refresh handlers, because they use the sprites and marker it finds.
 * Package and ShengShui change notifications from the base class re-check the marker, and a click
 * passes the stored id to OnSelected.
 */
using UnityEngine;

public class EntityItem : UIRoleBoardLeftBase
{
    public UIDelegate.Dele<ulong> OnSelected;

    private UISprite _iconSprite;
    private UISprite _selectedSprite;

    private GameObject _canOprate;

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
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _selectedSprite = transform.Find("EffectBG").GetComponent<UISprite>();
        _canOprate = transform.Find("TipPoint").gameObject;
        // The marker stays hidden until a SetData call evaluates _IsCanOperate.
        _canOprate.SetActive(false);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(gameObject).onClick = _ItemOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(ulong id, uint petTemplate)
    {
        base.SetData(id);
        string sName = string.Empty;
        GameUnit kGameUnit = GameUnit.GetGameUnit(id);
        // The icon comes from petTemplate, not from id. For example, an IconName of "a" gives the
        // sprite "a_fang".
        sName = ViSealedDB<HeroStruct>.GetData(petTemplate).IconName + "_fang";
        _iconSprite.spriteName = sName;
        _canOprate.SetActive(_IsCanOperate());
    }

    public void SetSelected(bool bSelected)
    {
        _selectedSprite.gameObject.SetActive(bSelected);
    }

    protected override void _OnPackageChanged()
    {
        base._OnPackageChanged();
        // This calls the one-argument SetData, which refreshes only the marker and keeps the
        // current icon.
        SetData(_id);
    }

    public override void SetData(ulong id)
    {
        base.SetData(id);
        _canOprate.SetActive(_IsCanOperate());
    }

    private void _ItemOnClick(GameObject go)
    {
        if (OnSelected != null)
        {
            OnSelected(_id);
        }
    }

    protected override void _OnShengShuiChanged()
    {
        base._OnShengShuiChanged();
        _canOprate.SetActive(_IsCanOperate());
    }

    private bool _IsCanOperate()
    {
        // The result depends on the mate info that the base class looks up for _id, passed to the
        // local player's operate check.
        MateCommonInfo commonInfo = _GetMateCommonInfo(_id);
        return LocalPlayerControler.Instance.IsEnableOperate(commonInfo);
    }

    public ulong ID
    {
        get { return _id; }
    }


}
