/*
 * One tab bound to a FightType. It shows the type name, swaps its background sprite between the
 * two selection states and toggles a TipPoint marker for combinable types. SelectType compares the
 * requested type with this tab's TypeID.
 */
using UnityEngine;

public class UIFightForTypeTab : BaseTab
{
    private UISprite _BG; //背景
    private UILabel _label;
    private GameObject _enableTagObj;

    #region 重写基础函数

    public override void AddReference()
    {
        base.AddReference();


        _BG = transform.Find("Background").GetComponent<UISprite>();
        _label = transform.Find("Caption").GetComponent<UILabel>();
        _enableTagObj = transform.Find("TipPoint").gameObject;
        _enableTagObj.SetActive(false);
    }

    #endregion

    public override void SetSelected(bool bActive)
    {
        base.SetSelected(bActive);

        if (bActive)
        {
            // These sprite names must exist in the background sprite's atlas.
            _BG.spriteName = "YeQian1";
        }
        else
        {
                _BG.spriteName = "YeQian2";
        }
    }


    public virtual void SelectType(int type)
    {
        if (type == _GetData().TypeID)
        {
            SetSelected(true);
        }
        else
        {
            SetSelected(false);
        }
    }

    /// <summary>
    /// 显示是否满足合成条件的状态标记
    /// </summary>
    /// <param name="bActive"></param>
    public virtual void SetEnabledTab(bool bActive)
    {
        _enableTagObj.SetActive(bActive);
    }

    protected override void _Bind()
    {
        base._Bind();
        _label.text = _GetData().TypeName;
    }

    public int GetType()
    {
        // Returns the bound TypeID. Declared with the same name and no parameters, this method
        // hides Object.GetType when called through UIFightForTypeTab.
        return _GetData().TypeID;
    }

    private FightType _GetData()
    {
        return (FightType)_data;
    }
}
