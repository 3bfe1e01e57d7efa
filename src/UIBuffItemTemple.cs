/*
 * Shows one buff entry as an icon, looked up by the entry's template id, plus a stack count.
 * AddReference must come before SetData, which stores the entry and binds it at once.
 */
using UnityEngine;

public class UIBuffItemTemple : BaseSubPanelComp
{
    public UIBuffItemTemple()
    {
    }
    UILabel _buffNameLabel;
    UISprite _buffIcon;
    GameObject _textObj;
    object _data;

    public override void AddReference()
    {
        base.AddReference();
        _buffNameLabel = transform.Find("Text/NameLabel").GetComponent<UILabel>();
        _buffIcon = transform.Find("Icon/Icon").GetComponent<UISprite>();
        _textObj = transform.Find("Text").gameObject;
        _textObj.SetActive(true);
        _buffNameLabel.depth = 11;
    }
    public virtual void SetData(object data)
    {
        _data = data;
        _Bind();
    }
    protected virtual void _Bind()
    {
        // The data must be a BuffSumData or the cast throws. The count label shows only for
        // stacks: a count of 3 shows "3", and a count of 1 hides the label.
        int buffCount = ((BuffSumData)_data).Count;
        _buffNameLabel.gameObject.SetActive(buffCount > 1);
        _buffNameLabel.text = ((BuffSumData)_data).Count.ToString();
        _buffIcon.spriteName = _GetBuffStruct().IconName;
    }
    BuffStruct3 _GetBuffStruct()
    {
        uint templateId = ((BuffSumData)_data).BuffTempleteID;
        return ViSealedDB<BuffStruct3>.Data(templateId);
    }

}
