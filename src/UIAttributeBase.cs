/*
 * Binds one AttrbuiteData to a caption row. _Bind writes the name in one color and the formatted
 * value in green with a "+" prefix, and shows a background only on even-indexed rows to give
 * alternating stripes. Subclasses override the name, type and value accessors, or rebuild the
 * caption entirely.
 */
using UnityEngine;

public class UIAttributeBase : UIAttributeTemplete<object> {

    public UIDelegate.BoolDele IsOnUpdateDele;

    public UIDelegate.Dele OnRefleshEnd;

    protected UILabel _caption;

    public override void AddReference() {
        base.AddReference();
        _caption = transform.Find("Caption").GetComponent<UILabel>();
    }

    public override void AddEventListener() {
        base.AddEventListener();
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public override void SetData(object data) {
        base.SetData(data);
    }

    protected override void _Bind() {
        base._Bind();
        
        string attibuteValue = "[FCFBD2]{0}[-]";
        string content = string.Format(attibuteValue, _GetAttributeName());
        // The caption comes out as the colored name, four spaces, then "+value" in green, using
        // NGUI color markup.
        string text = string.Format("{0}    [00ff00]+{1}[-]", content, AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), _GetAttributeValue()));
        _caption.text = text;
        Transform bg = transform.Find("bg");
        if (bg)
        {
            // Rows 0, 2 and 4 show the background and rows 1 and 3 hide it. The data must be an
            // AttrbuiteData when a bg child exists.
            if (((AttrbuiteData)_data).index % 2 == 0)
            {
                bg.gameObject.SetActive(true);
            }
            else
            {
                bg.gameObject.SetActive(false);
            }
        }
    }

    //返回属性名
    protected virtual string _GetAttributeName() {
        // Types of 100 and above take their names from the text table at type plus 212, so type
        // 105 reads text 317. Lower types ask the attribute dictionary.
        if(_GetAttributeType()>=100)
        {
            return ViSealedDB<UITextStruct>.Data(_GetAttributeType()+212).Name;
        }
        return _GetAttributeName(_GetAttributeType());
    }
    //返回属性名
    protected virtual string _GetAttributeName(int attributeType) {
        return AttributeDicManager.Instance().GetAttrName(attributeType);
    }

    protected virtual int _GetAttributeType() {
        // Assumes _data is an AttrbuiteData; other data throws here.
        return ((AttrbuiteData)_data).AttributeType;
    }

    protected virtual int _GetAttributeValue() {
        return ((AttrbuiteData)_data).AttributeValue;
    }
}

public class AttrbuiteData {
    public int AttributeType;

    public int AttributeValue;

    public int index;
}

/// <summary>
/// Adds the bonus amount that the plus rows display beside the base value.
/// </summary>
public class AttributePlusData : AttrbuiteData {
    public int AttributePlusValue;
}
