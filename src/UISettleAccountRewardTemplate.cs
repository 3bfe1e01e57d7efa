using UnityEngine;

/// <summary>
/// One reward of a settlement panel: the item's icon and name, and its count on "NumLabel".
/// </summary>
public class UISettleAccountRewardTemplate : UIItemTempleteWithName2
{
    private UILabel _numLabel;

    public override void AddReference()
    {
        base.AddReference();
        Transform numNode = transform.Find("NumLabel");
        _numLabel = numNode != null ? numNode.GetComponent<UILabel>() : null;
    }

    protected override void _Bind()
    {
        base._Bind();
        if (_numLabel != null)
        {
            _numLabel.text = ((SettleItemDataBase)_data).Num.ToString();
        }
    }
}
