/*
 * Shows one reward slot from a draw, adding a count label and a highlight background to the base
 * item-with-name display according to the bound RewardItemDataBase.
 */
using UnityEngine;

public class UIDrawCardRewardItem : UIItemTempleteWithName {

    private UILabel _numLabel;

    private GameObject _effectBG;

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void AddReference()
    {
        base.AddReference();
        _numLabel = transform.Find("NumLabel").GetComponent<UILabel>();
        _effectBG = transform.Find("Effect").gameObject;
    }
    protected override void _Bind()
    {
        base._Bind();
        _SetNumLabel();
        _SetBack();
    }

    private void _SetNumLabel()
    {
        int count = ((RewardItemDataBase)_data).Num;
        // The label is shown only for stacks of two or more, so a single item shows no "1"; the
        // text is still set in both cases.
        if (count > 1)
        {
            _numLabel.gameObject.SetActive(true);
        }
        else
        {
            _numLabel.gameObject.SetActive(false);
        }
        _numLabel.text = ((RewardItemDataBase)_data).Num.ToString();
    }

    private void _SetBack()
    {
        // Only Common quality hides the effect background; every other quality value shows it.
        if (((RewardItemDataBase)_data).Quality == (int)RewardQuality.Common)
        {
            _effectBG.gameObject.SetActive(false);
        }
        else
        {
            _effectBG.gameObject.SetActive(true);
        }
    }
}
