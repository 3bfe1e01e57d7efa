/*
 * Shows one mind-power book as a clickable cell. SetData resolves the child widgets, stores the
 * book and paints it, and a click hands that same book back through _ItemIconOnClick. Ownership
 * and equipped state come from the two bool delegates, which the owner must assign before SetData,
 * because painting stops early when _IsHasMindPower is unset. SetItemBG lets the owner mark the
 * selected cell by comparing book IDs.
 */
using UnityEngine;

public class MindPowerPackageItem : MonoBehaviour
{
    UISprite _rankSprite;
    UISprite _iconSprite;

    GameObject _bg;

    GameObject _useObject;

    UIGrid _star;

    UILabel _levelLabel;

    public UIDelegate.Dele<MentalBookStruct> _ItemIconOnClick; 
    public UIDelegate.BoolDele<uint> _IsUseThisMindPower;
    public UIDelegate.BoolDele<uint> _IsHasMindPower;

    MentalBookStruct _mentalBookStruct;

    /// <summary>
    /// Looks up children by fixed names. Assigning onClick with = rather than += replaces any
    /// earlier handler, so repeated SetData calls do not stack clicks.
    /// </summary>
    void _InitView()
    {
        _rankSprite = transform.Find("Rank").GetComponent<UISprite>();
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _useObject = transform.Find("Use").gameObject;
        _levelLabel = transform.Find("Level").GetComponent<UILabel>();
        _star = transform.Find("Stars/Grid").GetComponent<UIGrid>();
        _bg = transform.Find("BG").gameObject;

        UIEventListener.Get(gameObject).onClick = _ItemOnClick;
    }

    public void SetData(MentalBookStruct mentalBookStruct)
    {
        _InitView();
        _mentalBookStruct = mentalBookStruct;

        _SetSprite();
    }

    void _SetSprite()
    {
        if (_IsHasMindPower == null)
        {
            return;
        }
        // Owned books use the normal item atlas and their own rank frame. Unowned ones use the
        // gray atlas and the rank-1 frame, whatever their real rank.
        if (_IsHasMindPower(((uint)_mentalBookStruct.ID)))
        {
            _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
            _rankSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(_mentalBookStruct.MentalRankValue);
        }
        else
        {
            _iconSprite.atlas = AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Item);
            _rankSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(1);
        }
        _useObject.SetActive(_IsUseThisMindPower(((uint)_mentalBookStruct.ID)));
        _iconSprite.spriteName = _mentalBookStruct.IconName;

        var mentalBookProperty = LocalPlayerControler.Instance.GetMentalBookProperty((uint)_mentalBookStruct.ID);
        // A MentalID of 0 is read as no owned instance, so the level label is only filled for
        // books the player holds.
        if (mentalBookProperty.MentalID != 0)
        {
            _levelLabel.gameObject.SetActive(true);
            _levelLabel.text = mentalBookProperty.StrengthLevel.ToString();
        }
    }

    void _ItemOnClick(GameObject go)
    {
        if (_ItemIconOnClick != null)
        {
            _ItemIconOnClick(_mentalBookStruct); 
        }
    }

    public void SetItemBG(MentalBookStruct mentalBookStruct)
    {
        // Only the cell whose book ID equals the given one shows its background, so calling this
        // on every cell leaves one highlighted cell.
        if (mentalBookStruct.ID== _mentalBookStruct.ID)
        {
            _bg.SetActive(true);
        }
        else
        {
            _bg.SetActive(false);
        }
    }
}
