using UnityEngine;

/// <summary>
/// One reward of a card draw: the item's icon and name, and its count on "NumLabel" when more
/// than one was drawn.
/// </summary>
public class UIDrawCardItemComponent : UIItemTempleteWithName2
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
        if (_numLabel == null)
        {
            return;
        }
        int count = ((RewardItemDataBase)_data).Num;
        _numLabel.gameObject.SetActive(count > 1);
        _numLabel.text = count.ToString();
    }
}
