/*
 * Renders one position slot and forwards clicks to the owner. SetData looks up its children again
 * on each call, sets the default name, then picks one of four looks in this order: in use, locked,
 * addable, or empty. The three check delegates must be assigned before SetData is called. A click
 * reports the slot's position and its stored template id.
 */
using UnityEngine;
public class RoleMindPowerItem : MonoBehaviour {
    
    private MentalPostionType _mentalBookType;
    /// <summary>
    /// Stays 0 unless _SetMentalBookId is called. The owner's click handler treats 0 as an empty
    /// slot.
    /// </summary>
    private uint _mentalBooktemplateId;

    private UILabel _levelLabel;
    private UILabel _nameLabel;
    private UISprite _iconSprite;
    private UISprite _rankSprite;
    private GameObject _addSprite;
    private GameObject _suoSprite;
    private GameObject _useLabel;
    private UIGrid _stars;

    public UIDelegate.BoolDele<MentalPostionType> _IsUseThisMindPower;//判断当前是否为此幻灵
    public UIDelegate.BoolDele<MentalPostionType> OnIsLevelArrived;
    public UIDelegate.BoolDele<MentalPostionType> _IsCanThisMindPower;//判断当前是否有预期的幻灵
    public UIDelegate.Dele<MentalPostionType, uint> _ItemIconOnClick;//点击Item之后，返回类型和幻灵的ID
    
    private void _InitView() {
        _levelLabel = transform.Find("Level").GetComponent<UILabel>();
        _nameLabel = transform.Find("Name").GetComponent<UILabel>();
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _rankSprite = transform.Find("Rank").GetComponent<UISprite>();
        _addSprite = transform.Find("Jia").gameObject;
        _suoSprite = transform.Find("Suo").gameObject;
        _useLabel = transform.Find("Label").gameObject;
        _stars = transform.Find("Stars/Grid").GetComponent<UIGrid>();

        // The handler is assigned with = rather than added, so calling SetData again replaces it
        // instead of stacking handlers.
        UIEventListener.Get(gameObject).onClick = _ItemOnClick;
    }

    public void SetData(MentalPostionType mentalBookType) {
        _InitView();
        _mentalBookType = mentalBookType;
        // The default name text id is the slot's position added to a fixed base. The in-use branch
        // overwrites this name.
        _nameLabel.text = ViSealedDB<UITextStruct>.Data(369 + (int)mentalBookType).Name;
        _levelLabel.gameObject.SetActive(false);
        _iconSprite.spriteName = string.Empty;
        _rankSprite.spriteName = string.Empty;
        // The order of the checks decides the look: a slot in use ignores the lock, and a locked
        // slot ignores availability. None of the delegates is null-checked.
        if (_IsUseThisMindPower(mentalBookType)) {
            _addSprite.SetActive(false);
            _useLabel.SetActive(false);
            _levelLabel.gameObject.SetActive(true);
            _suoSprite.SetActive(false);
            MentalBookStruct mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(_mentalBooktemplateId);
            // Wraps the book name in NGUI color markup taken from its rank's color row.
            _nameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(mentalBookStruct.MentalRankValue).ColorFormatStr, mentalBookStruct.Name);
            MentalBookProperty mentalBookProperty = LocalPlayerControler.Instance.GetMentalBookProperty(_mentalBooktemplateId);
            _levelLabel.text = mentalBookProperty.StrengthLevel.ToString();
            _SetIconSprite(mentalBookStruct);
            _SetRankSprite(mentalBookStruct);
        } else if (!OnIsLevelArrived(mentalBookType)) {
            _addSprite.SetActive(false);
            _useLabel.SetActive(false);
            _suoSprite.SetActive(true);
        } else if (_IsCanThisMindPower(mentalBookType)) {
            _addSprite.SetActive(true);
            _useLabel.SetActive(true);
            _suoSprite.SetActive(false);
        } else if (!_IsCanThisMindPower(mentalBookType)) {
            _addSprite.SetActive(false);
            _useLabel.SetActive(false);
            _suoSprite.SetActive(false);
        }
    }

    private void _SetIconSprite(MentalBookStruct mentalBookStruct) {
        _iconSprite.spriteName = mentalBookStruct.IconName;
    }

    private void _SetRankSprite(MentalBookStruct mentalBookStruct) {
        _rankSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(mentalBookStruct.MentalRankValue);
    }

    private void _ItemOnClick(GameObject go) {
        // A click does nothing if the owner set no handler.
        if (_ItemIconOnClick != null) {
            _ItemIconOnClick(_mentalBookType, _mentalBooktemplateId);
        }
    }

    public void _SetMentalBookId(uint mentalBooktemplateId) {
        _mentalBooktemplateId = mentalBooktemplateId;
    }
}
