/*
 * Reward cell that adds a count label and a name label to the base icon. Here the wrapper's Data
 * is a QuestStruct.QuestRewardItem, so the icon and name come from its RewardItem. The count is
 * shown with an x prefix; for example, a count of 5 reads x5.
 */
using UnityEngine;

public class BaseRewardItemTemplate : BaseCommonItemTemplate 
{
    private UISprite _itemEffectSripte;

    private UILabel _nameLabel;

    private UILabel _numLabel;

    public override void Init()
    {
        base.Init();

        _numLabel = transform.Find("Label").GetComponent<UILabel>();
        _nameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
    }
    
    protected override void _Bind()
    {
        base._Bind();

        _numLabel.text = string.Format("x{0}", _GetData().rewardItemCount);
        _nameLabel.text = _GetName();
    }

    protected override ItemStruct _GetItemStruct()
    {
        return ((QuestStruct.QuestRewardItem)_GetCommonItemStruct().Data).RewardItem.Data;
    }

    protected virtual QuestStruct.QuestRewardItem _GetData()
    {
        return (QuestStruct.QuestRewardItem)_GetCommonItemStruct().Data;
    }
}
