/*
 * A single slot in the required-chip ring. Binding sets the count label, the template's note as
 * the description and a rank background, and a count of zero switches to the gray atlas. A click
 * on the slot or on its icon forwards the bound data through the delegate supplied by the list
 * component. ShowEffect and HideEffect toggle two particle children during the combine effect.
 */
using UnityEngine;

public class UIFightForRequireItem : UIItemTempleteWithName
{

    private UILabel _numLabel;
    private UILabel _contentLabel;
    private UIDelegate.Dele<object> _showItemDele;
    private GameObject _effectObj;
    private UISprite _bgSprite;
    public override void AddReference()
    {
        base.AddReference();
        _numLabel = transform.Find("NumLabel").GetComponent<UILabel>();
        _contentLabel = transform.Find("Desction").GetComponent<UILabel>();
        _effectObj = transform.Find("Effect").gameObject;
        _bgSprite = transform.Find("ItemBG").GetComponent<UISprite>();
    }

    protected override void _InitIcon()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        // The full icon stays hidden; the chip sprite is what is shown for this slot.
        _iconSprite.gameObject.SetActive(false);
        _chipSprite = transform.Find("SuiPianIcon").GetComponent<UISprite>();
    }

    public void SetDele(UIDelegate.Dele<object> dele)
    {
        _showItemDele = dele;
        // One delegate serves both the whole-slot click and the icon click through OnIconClick.
        OnIconClick = dele;
    }

    protected override void _Bind()
    {
        // _data must be a UIFightChipData from here on, because _SetNumLabel and _SetBG cast it.
        base._Bind();
        _CheckNumData();
        _SetNumLabel();
        UIEventListener.Get(gameObject).onClick = _ItemOnClick;
        _contentLabel.text = _GetItemStruct(((ItemDataBase)_data).ItemTemplate).Note;
        _SetBG();
    }

    private void _ItemOnClick(GameObject go)
    {
        _ShowChipInfo(_data);
    }

    private void _ShowChipInfo(object data)
    {
        if (_showItemDele != null)
        {
            _showItemDele(data);
        }
    }

    private  void _SetNumLabel()
    {
        _numLabel.text = ((UIFightChipData)_data).Num.ToString();
    }

    /// <summary>
    /// Gray only when the owned count is exactly 0. Any other value, negatives included, uses the
    /// normal atlas.
    /// </summary>
    protected override bool _useGrayAtlas()
    {
            int ownerNum = ((UIFightChipData)_data).Num;
            if (ownerNum == 0)
                return true;

        return false;
    }

    protected void _CheckNumData()
    {     
    }

    public void ShowEffect()
    {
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
        if (_useGrayAtlas())
        {
            _bgSprite.atlas = AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.RankBox);
        }
        else
        {
            _bgSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.RankBox);
        }

        int templeId = ((UIFightChipData)_data).ItemTemplate;
        // The sprite name depends only on the template's rank. The atlas chosen above decides
        // whether that sprite is drawn gray.
        _bgSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(_GetItemStruct(templeId).m_ItemRank);
    }
    
}
