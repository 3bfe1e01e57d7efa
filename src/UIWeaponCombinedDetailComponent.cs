/*
 * Detail panel for one weapon of an entity. It shows the weapon's description and its basic
 * attributes scaled by the local player's level and star for that weapon. It also has a button
 * that opens the weapon window for the same entity and weapon index. AddReference finds the child
 * widgets and writes the fixed captions once. The inherited SetData sets the entity id _id, and
 * SetItem chooses the weapon index and rebinds the text and attributes. SetItem must come after
 * AddReference, because binding writes to the labels and list that AddReference finds.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponCombinedDetailComponent : UIRoleBoardLeftBase
{
    private GameObject _combinBtn;

    private UILabel _introduceCaption;
    private UILabel _introduceLabel;
    private UILabel _attributeCaption;
    private EnitityAttributeList _attributeList;

    /// <summary>
    /// Starts at 1, so a button click before any SetItem passes index 1 to the weapon window.
    /// </summary>
    private int _selectIndex = 1;

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_combinBtn).onClick = _CombinBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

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
        // The combine button is the child named "Return"; its own "Caption" child is labelled in
        // _SetCombinBtnCaption.
        _combinBtn = this.transform.Find("Return").gameObject;
        _introduceCaption = this.transform.Find("Introduce/Caption").GetComponent<UILabel>();
        _introduceLabel = this.transform.Find("Introduce/Label").GetComponent<UILabel>();
        _attributeCaption = this.transform.Find("Attributes/Caption").GetComponent<UILabel>();
        _attributeList = this.transform.Find("Attributes").GetComponent<EnitityAttributeList>();
        // The list is shown once here; later binds only replace its data.
        _attributeList.Show();

        // Captions depend only on fixed text ids, so they are written once here rather than on
        // every bind.
        _SetCaptions();
    }

    public override void SetData(ulong id)
    {
        base.SetData(id);
    }

    public virtual void SetItem(int id)
    {
        _selectIndex = id;
        _Bind();

    }
    #region Bind

    private void _Bind()
    {
        _SetIntroduceLabel();
        _SetAttributes();
    }
    #endregion

    #region 设置文本
    private void _SetCaptions()
    {
        _SetCombinBtnCaption();
        _SetIntroduceCaption();
        _SetAttributeCaption();
    }

    private void _SetCombinBtnCaption()
    {
        this._combinBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(144);
    }

    private void _CombinBtnOnClick(GameObject go)
    {
        
        // The weapon window is activated first, and only then does its instance receive the entity
        // id and selected weapon index.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_WEAPON);

        AllWndInstance.Instance.WeaponUpWndInstance.SetData(_id, _selectIndex);
    }

    private void _SetIntroduceLabel()
    {
        this._introduceLabel.text = _GetWeaponStruct().Note;
    }

    private void _SetIntroduceCaption()
    {
        this._introduceCaption.text = _GetTextName(130);
    }

    private void _SetAttributeCaption()
    {
        this._attributeCaption.text = _GetTextName(134);
    }

    private void _SetAttributes()
    {
        List<AttrbuiteData> dataList = new List<AttrbuiteData>();
        ArtiFactStruct artiFactStruct = _GetWeaponStruct();
        ArtifactProperty artifactProperty = LocalPlayerControler.Instance.GetArtifactProperty((uint)artiFactStruct.ID);
        for (int i = 0; i < artiFactStruct.BasicAttribute.Length; i++ )
        {
            // Slots with PropertyID 0 are skipped, so the list holds only attributes that are set.
            if (artiFactStruct.BasicAttribute[i].PropertyID == 0)
                continue;
            AttrbuiteData attrbuiteData = new AttrbuiteData();
            attrbuiteData.AttributeType = artiFactStruct.BasicAttribute[i].PropertyID;
            // Value is base + level × growth[star−1] / 100, truncated toward zero; for example,
            // base 100, level 5 and growth 30 give 100 + 1.5 = 101. Star must be between 1 and the
            // GrowthValue length, or indexing fails.
            attrbuiteData.AttributeValue = (int)(artiFactStruct.BasicAttribute[i].PropertyValue + (artifactProperty.Level * (artiFactStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f)));
            dataList.Add(attrbuiteData);
        }
        _attributeList.SetData(dataList);
    }
    #endregion
    protected virtual ArtiFactStruct _GetWeaponStruct()
    {
        // Resolves the weapon record from the entity id and the selected weapon index.
        return LocalPlayerControler.Instance.GetWeaponStruct(_id, _selectIndex);
    }


}
