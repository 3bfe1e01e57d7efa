/*
 * List item for a grab target, showing an artifact's rank background, note text and selection
 * highlight. _Bind looks up the MentalBookStruct row from the item's ItemTemplate. It also routes
 * a click on the whole item, like the icon click, to a delegate set through SetDele. SetSelectd
 * and the effect methods are called from outside to mark the chosen entry.
 */
using UnityEngine;


public class UIGrabTargetItem : UIItemTempleteWithName
{
    private UILabel _contentLabel;
    public UIDelegate.Dele<object> _showItemDele;
    private GameObject _effectObj;
    private UISprite _bgSprite;
    private UISprite _seleteBgObject;
    private UISprite _seleteBgGuanObject;

    public override void AddReference()
    {
        base.AddReference();
        // Destion, SeleteBg and SeleteBgGuan are optional in the prefab and are bound only if
        // present. Effect and ItemBG must always exist.
        if (transform.Find("Destion") != null)
        {
            _contentLabel = transform.Find("Destion").GetComponent<UILabel>();
        }
        if (transform.Find("SeleteBg") != null)
        {
            _seleteBgObject = transform.Find("SeleteBg").GetComponent<UISprite>();
        }
        if (transform.Find("SeleteBgGuan") != null)
        {
            _seleteBgGuanObject = transform.Find("SeleteBgGuan").GetComponent<UISprite>();
        }

        _effectObj = transform.Find("Effect").gameObject;
        _bgSprite = transform.Find("ItemBG").GetComponent<UISprite>();
    }

    protected override void _InitIcon()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        // The icon sprite starts hidden; this item shows its background and note instead.
        _iconSprite.gameObject.SetActive(false);
        _chipSprite = transform.Find("SuiPianIcon").GetComponent<UISprite>();
    }

    public void SetDele(UIDelegate.Dele<object> dele)
    {
        _showItemDele = dele;
        // Uses the same delegate for icon clicks and for clicks on the whole item.
        OnIconClick = dele;
    }

    protected override void _Bind()
    {
        base._Bind();
        _SetNumLabel();
        // Binds clicks on the whole item, so tapping anywhere passes the bound data to the
        // delegate.
        UIEventListener.Get(gameObject).onClick = _ItemOnClick;
        _SetBG();
    }

    private void _ItemOnClick(GameObject go)
    {
        _ShowChipInfo(_data);
    }

    private void _ShowChipInfo(object data)
    {
        if (_showItemDele != null)
            _showItemDele(data);
    }

    private void _SetNumLabel()
    {
    }

    public void SetSelectd(uint itemID)
    {
        // Assumes the bound data is a UIFightForData; the highlight applies when its ItemTemplate
        // equals the given ID.
        uint targetID = (uint)((UIFightForData)_data).ItemTemplate;
        if (_seleteBgObject != null)
        {
            if (itemID == targetID)
            {
                _seleteBgObject.spriteName = "XuanZhongDiBan";
                // The selected item gets the XuanZhongDiBan background and full opacity on the
                // SeleteBgGuan sprite; every other item gets WeiXuanZhongDiBan and 0.3 alpha.
                _seleteBgGuanObject.alpha = 1.0f;
            }
            else
            {
                _seleteBgObject.spriteName = "WeiXuanZhongDiBan";
                _seleteBgGuanObject.alpha = 0.3f;
            }
        }
    }

    public void ShowEffect()
    {
        // Switches on both particle children by name; HideEffect switches off the same pair.
        transform.Find("Particle System1").gameObject.SetActive(true);
        transform.Find("Particle System").gameObject.SetActive(true);
    }

    public void HideEffect()
    {
        transform.Find("Particle System1").gameObject.SetActive(false);
        transform.Find("Particle System").gameObject.SetActive(false);
    }

    private void _SetBG()
    {
        int artifactTempleID = ((UIFightForData)_data).ItemTemplate;
        MentalBookStruct mentalBoookStruct = ViSealedDB<MentalBookStruct>.GetData(artifactTempleID);
        // The background sprite follows the artifact's rank value, mapped to a sprite name by
        // LocalPlayerControler.
        _SetRankSpriteName(LocalPlayerControler.Instance.GetItemRankSpriteName(mentalBoookStruct.MentalRankValue));
        _SetContentLabel(mentalBoookStruct.Note);
    }

    private void _SetRankSpriteName(string rankName)
    {
        _bgSprite.spriteName = rankName;
    }

    private void _SetContentLabel(string contentStr)
    {
        if (_contentLabel != null)
        {
            _contentLabel.text = contentStr;
        }
    }
}
