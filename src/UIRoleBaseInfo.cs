/*
 * Fills a role board's left panel with one entity's details: a role icon, a total label, stat
 * captions and labels, and an attribute list. AddReference finds the child objects and sets the
 * fixed captions, so it must run before Show, which fills the panel through _ShowInfo. Each stat
 * setter and each update handler ends by rebuilding the attribute list, and RemoveEventListener
 * ends the three update callbacks.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIRoleBaseInfo : UIRoleBoardLeftBase
{
    GameObject _totalSwardObj;
    UILabel _infoHPLabel;
    UILabel _infoAttackLabel;
    UILabel _infoDefenceLabel;
    UILabel _infoHPCaption;
    UILabel _infoAttackCaption;
    UILabel _infoDefenceCaption;
    UILabel _detailInfoCaption;
    UILabel _magicDefenceCaption;
    UILabel _magicDefenceLabel;
    UIRoleIconBase _roleIcon;
    EnitityAttributeList _attributeList;

    /// <summary>
    /// Update callback handles for max HP, attack and defence; RemoveEventListener calls End on
    /// each one.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _maxhpUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _attackUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _defenceUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _maxhpUpdateCallBack.End();
        _attackUpdateCallBack.End();
        _defenceUpdateCallBack.End();
    }

    public override void Show()
    {
        base.Show();
        _ShowInfo();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Paths are relative to this transform; if a child is missing, Find returns null and the
        // chained GetComponent or gameObject access throws.
        _roleIcon = transform.Find("AnchorTop/RoleIcon").GetComponent<UIRoleIconBase>();
        _roleIcon.AddReference();
        
        _totalSwardObj = transform.Find("AnchorCenter/TotalSward").gameObject;
        
        _attributeList = transform.Find("AnchorCenter").GetComponent<EnitityAttributeList>();
        _attributeList.AddReference();

		_SetHPCaption();
		_SetAttackCaption();
		_SetDefenceCaption();
    }


    void _GetAttributePlus(ref Dictionary<int, int> dic)
    {
    }

    /// <summary>
    /// Splits a total stat into base and bonus, where the bonus is the dictionary entry for the
    /// type, or 0 when the type is absent. For example, type 1, value 150 and {1: 30} give
    /// AttributeValue 120 and AttributePlusValue 30.
    /// </summary>
    AttributePlusData _CreateAttributePlusData(int type, int value, Dictionary<int, int> dic)
    {
        int plusValue = 0;
        if ( dic.ContainsKey(type) )
        {
            plusValue = dic[type];
        }

        return new AttributePlusData(){ AttributeType = type, AttributeValue = (value - plusValue), AttributePlusValue = plusValue};
    }

    void _SetAttrList()
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        // The colour struct ID looked up for _id selects the GameUnitRankStruct row that is read
        // into data.
        int colorID = LocalPlayerControler.Instance.GetColorStructIDByEnitityID(_id);
        var data = ViSealedDB<GameUnitRankStruct>.Data(colorID);

        _GetAttributePlus(ref dic);

        List<AttrbuiteData> list = new List<AttrbuiteData>();

        // The list is created just above and still holds no entries when it is passed to SetData.
        _attributeList.SetData(list);
    }
    
    void _TotalSwardValue()
    {
        _totalSwardObj.transform.Find("Label").GetComponent<UILabel>().text = string.Format("{0}", 0);
    }
    
    void _ShowInfo()
    {
        _SetMagicDefenceCaption();
        // Writes the fixed value 100; this setter also rebuilds the attribute list, so
        // _SetAttrList runs twice during _ShowInfo.
        _SetMagicDefence(100);
        _TotalSwardValue();
        _ShowIconInfo();

        _SetAttrList();
    }

    void _ShowIconInfo()
    {
        _roleIcon.Show();
        RoleIconDataBase data = new RoleIconDataBase();
        data.ID = _id;
        
        _roleIcon.SetData(data);
    }
    
    void _SetMaxHP(long value)
    {
        _SetLabeText(_infoHPLabel, value.ToString());
        _SetAttrList();
    }
    
    void _SetAttack(long value)
    {
        _SetLabeText(_infoAttackLabel, value.ToString());
        _SetAttrList();
    }
    
    public void _SetDefence(long value)
    {
        _SetLabeText(_infoDefenceLabel, value.ToString());
        _SetAttrList();
    }
    
    public void _SetMagicDefence(long value)
    {
        _SetLabeText(_magicDefenceLabel, value.ToString());
        _SetAttrList();
    }
    
    public void _SetMagicDefenceCaption()
    {
        // Captions come from UITextStruct rows by ID; the magic defence and detail captions read
        // Name, while HP, attack and defence read Note.
        string str = ViSealedDB<UITextStruct>.Data(43).Name;
        _SetLabeText(_magicDefenceCaption, str);
    }
    
    void _SetHPCaption()
    {
		string str = ViSealedDB<UITextStruct>.Data( 21 ).Note;
        _SetLabeText(_infoHPCaption, str);
    }
    void _SetAttackCaption()
    {
		string str = ViSealedDB<UITextStruct>.Data( 22 ).Note;
        _SetLabeText(_infoAttackCaption, str);
    }
    void _SetDefenceCaption()
    {
		string str = ViSealedDB<UITextStruct>.Data( 23 ).Note;
        _SetLabeText(_infoDefenceCaption, str);
    }
    
    void _SetDetailInfoCaption()
    {
		string str =  ViSealedDB<UITextStruct>.Data( 25 ).Name;
        _SetLabeText(_detailInfoCaption, str);
    }

    /// <summary>
    /// All three handlers ignore their event ID, node and old value, and only rebuild the attribute
    /// list.
    /// </summary>
    void _OnMaxHPUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetAttrList();
    }

    void _OnAttackUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetAttrList();
    }

    void _OnDefenceUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetAttrList();
    }

}
