/*
 * A tab that switches between a selected and an unselected look, and reports its tab index to the
 * base tab logic when NGUI sends it a select event. AddReference must run before SetSelected or
 * _Bind, because both use the background sprite and caption label it looks up. _Bind and the
 * select handler cast the stored tab data to WeaponActiveTabData.
 */
using UnityEngine;

public class WeaponActiveTab : BaseTab 
{
    private UISprite _BG;
    private UILabel _label ;

    public WeaponActiveTab() {

    }
    #region override
    public override void AddEventListener()
    {
        base.AddEventListener();
        // The handler ignores the bool it receives, so select and deselect events both report this
        // tab's index.
        UIEventListener.Get(this.gameObject).onSelect = _ItemOnSelected;


    }

    public override void AddReference()
    {
        base.AddReference();
        // Both children must exist under these exact names; otherwise Find returns null and the
        // GetComponent call throws.
        _BG = this.transform.Find("Background").GetComponent<UISprite>();
        _label = this.transform.Find("Caption").GetComponent<UILabel>();
    }

    public override void SetSelected(bool bActive)
    {
        base.SetSelected(bActive);
        
        // The selected tab is drawn larger (140x76 rather than 112x66) and at depth 5, so it sits
        // above unselected tabs at depth 3.
        if (bActive)
        {
            _BG.spriteName = "XuanZhong ANnU";
            _BG.color      = new Color(1, 1, 1);
            _BG.transform.localPosition = new Vector3(-13f, -5f, 0);
			_BG.depth = 5;
			_BG.width = 140;
			_BG.height = 76;
        }
        else
        {
            _BG.spriteName = "WeiXuanZhong ANnU";
            _BG.color      = new Color(240f / 255f, 180f / 255f, 160f / 255f);
			_BG.transform.localPosition = Vector3.one;
			_BG.width = 112;
			_BG.height = 66;
			_BG.depth = 3;


        }

       
        // 改变字体颜色
        _SetFontColor(bActive);
    }
    

    public override void SetData(object data)
    {
        base.SetData(data);
    }


    /// <summary>
    /// 更新字体颜色
    /// </summary>
    protected void _SetFontColor(bool bActive)
    {
        if (bActive)
        {
            _label.color = new Color(255f / 255f, 216f / 255f, 0f / 255f);
        }
        else
        {
            _label.color = new Color(219f / 255f, 205f / 255f, 143f / 255f);
        }
    }
    protected override void _Bind()
    {
        base._Bind();
        // A null entry or data of another type makes this line throw.
        _label.text = _GetData().TabName;
    }
    protected WeaponActiveTabData _GetData()
    {
        return (WeaponActiveTabData)_data;
    }

    #endregion
    #region Event Function Block

    protected virtual void _ItemOnSelected(GameObject go, bool bActive)
    {
        // The index comes from the bound data, not from the GameObject that raised the event.
        _ProcessOnSelected(_GetData().TabIndex);
    }
    #endregion


}


public class WeaponActiveTabData :BaseTabData
{
    public int TabIndex;
    public string TabName;

}
