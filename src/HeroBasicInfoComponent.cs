/*
 * Panel for a hero's description and attribute list. AddReference finds its labels, the attribute
 * list and a back area, sizes the list to ten visible rows and sets the panel's local position to
 * z -1000. Clicking the back area asks the parent of this panel's controller to go back. SetData
 * stores the hero id and calls _SetAttributeList.
 */
using UnityEngine;
using System = global::System;

public class HeroBasicInfoComponent : BaseWinPanel
{
    private ulong _id;

    private EnitityAttributeList _attributeList;
    private UILabel _heroDecLabel;
    private UILabel _decLabel;
    private GameObject _backBtn;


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
        _heroDecLabel = transform.Find("Label/HeroDec").GetComponent<UILabel>();
        _decLabel = transform.Find("Label/Dec").GetComponent<UILabel>();
        _attributeList = transform.Find("RightAttr").GetComponent<EnitityAttributeList>();
        _backBtn = transform.Find("Shader").gameObject;
        // The list is sized before its own AddReference runs.
        _attributeList.InitVisibleSize(10);
        _attributeList.AddReference();
        transform.localPosition = new Vector3(0,0,-1000);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
    }

    private void _BackBtnOnClick(GameObject go)
    {
       _GetController().GetParent().Back();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(ulong id)
    {
        _id = id;
        _SetAttributeList();
    }

    private void _SetAttributeList()
    {
        
    }

    private void _SetHeroDec(HeroStruct kInfo)
    {
        // HeroDescription goes into the Dec label, and Note goes into the HeroDec label.
        _decLabel.text = kInfo.HeroDescription;
        _heroDecLabel.text = kInfo.Note;
    }
}
