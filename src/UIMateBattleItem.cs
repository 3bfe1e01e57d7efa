/*
 * Holds display data for a guard (GuardInfo) and drives one formation slot widget that can show
 * either a companion's MateCommonInfo or a GuardInfo. Awake finds the child sprites and labels by
 * path, so those children must exist, and Awake must have run, before any property setter is used.
 * Assigning MateInfo or GuardInfo fills the icon, type mark and level, and recomputes the empty
 * flag. Dropping the dragged item onto another filled formation cell raises ChangeItem with both
 * items, and a click raises RemoveItem; the owner supplies both delegates.
 */
using UnityEngine;

public class GuardInfo
{
    public ulong iD;
    public string iName;//名字
    public string iIcon;//头像
    public string iPrefab;//模型
    public int iStar;//星级
    public int iLevel;//等级
    public int iType;//类型
    public int iQuality;//品质
    public int iPower;//战力
    public bool isLeader; //是否领队
}

public class UIMateBattleItem : UIDragDropItem
{
    private UISprite _iconSprite;
    private UISprite _qualitySprite;
    private UISprite _typeIcon;
    private UILabel _levelLabel;
    private UILabel _indexLabel;
    private MateCommonInfo _mInfo;
    private GuardInfo _gInfo;
    private GameObject _locked;
    /// <summary>
    /// Both flags start true, but Init sets _empty to true and _lock to false, so a slot that has
    /// been initialised starts unlocked.
    /// </summary>
    private bool _empty = true;
    private bool _lock = true;
    public RemoveMate RemoveItem;
    public ChangeMate ChangeItem;
    private int _slot;

    public delegate void ChangeMate(UIMateBattleItem fromItem, UIMateBattleItem toItem);

    public delegate void RemoveMate(UIMateBattleItem Item);

    public bool IsEmpty
    {
        get
        {
            return _empty;
        }
        set
        {
            _empty = value;
        }
    }

    public bool IsLock
    {
        get
        {
            return _lock;
        }
        set
        {
            _lock = value;
            // _locked is found in Awake, so this setter needs Awake to have run; the Locked
            // child's visibility follows the flag.
            _locked.SetActive(value);
        }
    }

    public MateCommonInfo MateInfo
    {
        get
        {
            return _mInfo;
        }
        set
        {
            _mInfo = value;
            // SetData reads members of the value, so callers pass a non-null info; the getter
            // returns whatever was last assigned.
            SetData(_mInfo);
        }
    }

    //副领队获取数据
    public GuardInfo GuardInfo
    {
        get
        {
            return _gInfo;
        }
        set
        {
            _gInfo = value;
            SetGuardData(value);
        }
    }

    public int SlotIdx
    {
        get
        {
            return _slot;
        }
        set
        {
            _slot = value;
            // The number shown here stays only while the slot is empty, because SetData and
            // SetGuardData blank the label for a filled slot.
            _indexLabel.text = value.ToString();
        }
    }

    /// <summary>
    /// Resets the visuals to a blank, unlocked slot, but leaves _mInfo and _gInfo untouched, so
    /// MateInfo still returns any earlier value.
    /// </summary>
    public void Init()
    {
        _empty = true;
        _lock = false;
        _iconSprite.gameObject.SetActive(false);
        _typeIcon.gameObject.SetActive(false);
        _qualitySprite.gameObject.SetActive(false);
        _locked.SetActive(false);
        _levelLabel.text = string.Empty;
        _indexLabel.text = string.Empty; ;
    }

    /// <summary>
    /// Clones this item as a flying copy that Unity destroys after 0.31 s, then hides this item's
    /// own icon, type mark and level so only the clone appears to carry them. The quality sprite
    /// and index label of the original are left as they are.
    /// </summary>
    public UIMateBattleItem GetFlyIcon()
    {
        UIMateBattleItem sprite = Instantiate(this) as UIMateBattleItem;
        _iconSprite.gameObject.SetActive(false);
        _typeIcon.gameObject.SetActive(false);
        _levelLabel.text = string.Empty;
        sprite.gameObject.SetActive(true);
        Destroy(sprite.gameObject, 0.31f);
        return sprite;
    }

    void Awake()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _typeIcon = transform.Find("Mark").GetComponent<UISprite>();
        _qualitySprite = transform.Find("QualityBG").GetComponent<UISprite>();
        _levelLabel = transform.Find("LabLv").GetComponent<UILabel>();
        _indexLabel = transform.Find("IdxLab").GetComponent<UILabel>();
        _locked = transform.Find("Locked").gameObject;
    }

    private void SetData(MateCommonInfo info)
    {
        _iconSprite.gameObject.SetActive(true);
        _typeIcon.gameObject.SetActive(true);
        _qualitySprite.gameObject.SetActive(false);
        _iconSprite.spriteName = info.Icon;
        _typeIcon.spriteName = AllWndInstance.Instance.MateInstance.GetType(info.Type);
        _levelLabel.text = string.Format("Lv.{0}", info.Level);
        _qualitySprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(info.Quality);
        // _empty is true exactly when TemplateID is 0; for example, TemplateID 1203 marks the slot
        // as filled.
        _empty = !(info.TemplateID != 0);

        // A slot with TemplateID 0 or below shows its slot number, so slot 3 shows "3", and a
        // filled slot shows nothing. For the number to be right, SlotIdx must be set before
        // MateInfo.
        _indexLabel.text = info.TemplateID <= 0 ? _slot.ToString() : string.Empty;
    }
    private void SetGuardData(GuardInfo info)
    {
        _iconSprite.gameObject.SetActive(true);
        _typeIcon.gameObject.SetActive(true);
        _qualitySprite.gameObject.SetActive(false);
        _iconSprite.spriteName = info.iIcon;
        _typeIcon.spriteName = AllWndInstance.Instance.MateInstance.GetType(info.iType);
        _levelLabel.text = string.Format("Lv.{0}", info.iLevel);
        _qualitySprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(info.iQuality);
        // iD is unsigned, so the empty test and the iD <= 0 test below are both true only for 0.
        _empty = !(info.iD != 0);

        _indexLabel.text = info.iD <= 0 ? _slot.ToString() : string.Empty;
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        // The base release runs first. A null surface means the item was dropped on nothing, and
        // the method returns without calling ChangeItem or resetting the position.
        base.OnDragDropRelease(surface);
        if (surface == null)
        {
            return;
        }

        GameObject switchObj = null;
        // Only a FormationCell whose item already holds MateInfo counts as a swap target. A drop
        // anywhere else snaps this item back to its parent's origin.
        if (surface.tag == "FormationCell")
        {
            UIMateBattleItem item = surface.GetComponent<UIMateBattleItem>();
            if (item.MateInfo != null)
            {
                switchObj = surface;
            }
        }

        if (switchObj != null)
        {
            if (ChangeItem != null)
            {
                // What the swap does is left to the owner's ChangeItem, and this item's position
                // is not reset on this path.
                ChangeItem(this, switchObj.GetComponent<UIMateBattleItem>());
            }
        }
        else
        {
            transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// NGUI sends this on a click; every click hands the slot to RemoveItem, whatever the slot
    /// holds.
    /// </summary>
    private void OnClick()
    {
        if (RemoveItem != null)
        {
            RemoveItem(this);
        }
    }
}
