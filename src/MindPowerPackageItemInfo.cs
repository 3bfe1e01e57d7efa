/*
 * Fills a detail panel for one mind-power book through SetData, after AddReference has resolved
 * its widgets. It takes the icon, rank frame, colored name and note from the book's table row. It
 * then uses the player's owned instance of that book to show the strength level and five stars, or
 * to hide them. The attribute list is set to five visible rows and has its own references resolved
 * together with the panel's.
 */
using System;
using UnityEngine;

public class MindPowerPackageItemInfo : BaseWinPanel
{
    UISprite _iconSprite;
    UISprite _rankSprite;
    UILabel _nameLabel;
    UILabel _decLabel;
    UIGrid _star;
    UILabel _levelLabel;

    EnitityAttributeList _attributeList;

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
        _iconSprite = transform.Find("Item/Icon").GetComponent<UISprite>();
        _rankSprite = transform.Find("Item/Rank").GetComponent<UISprite>();
        _nameLabel = transform.Find("Item/Name").GetComponent<UILabel>();
        _decLabel = transform.Find("Item/Dec").GetComponent<UILabel>();
        _levelLabel = transform.Find("Item/Level").GetComponent<UILabel>();
        _star = transform.Find("Item/Stars/Grid").GetComponent<UIGrid>();

        // The nested attribute list is sized and bound here, once, in the same step that binds the
        // panel's own widgets.
        _attributeList = transform.Find("RightAttr").GetComponent<EnitityAttributeList>();
        _attributeList.InitVisibleSize(5);
        _attributeList.AddReference();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public void SetData(MentalBookStruct mentalBookStruct)
    {
        _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
        _iconSprite.spriteName = mentalBookStruct.IconName;

        _rankSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(mentalBookStruct.MentalRankValue);
        
        // NGUI color markup wraps the name: with a color row whose format string is F, the text
        // becomes "[F]Name[-]", and "[-]" ends the color. The color row is looked up by the book's
        // rank value.
        _nameLabel.text = String.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(mentalBookStruct.MentalRankValue).ColorFormatStr, mentalBookStruct.Name);
        _decLabel.text = mentalBookStruct.Note;

        _SetAttributeList(mentalBookStruct);

        var mentalBookProperty = LocalPlayerControler.Instance.GetMentalBookProperty((uint)mentalBookStruct.ID);
        // A nonzero MentalID means the player owns this book. In that case the level is shown and
        // the children Star0 to Star4 under the grid are all turned on. Otherwise the label and
        // all five stars are hidden.
        if (mentalBookProperty.MentalID != 0)
        {
            _levelLabel.gameObject.SetActive(true);
            _levelLabel.text = mentalBookProperty.StrengthLevel.ToString();

            for (int i = 0; i < 5; i++)
            {
                _star.transform.Find(("Star" + i)).gameObject.SetActive(true);
            }
        }
        else
        {
            _levelLabel.gameObject.SetActive(false);

            for (int i = 0; i < 5; i++)
            {
                _star.transform.Find(("Star" + i)).gameObject.SetActive(false);
            }
        }
    }

    void _SetAttributeList(MentalBookStruct mentalBookStruct)
    {

    }
}
