/*
 * Shows the result panel for a combined item. SetData looks up the template's record and fills the
 * icon, the rank frame, the coloured name and the count. The OK button runs the callback stored by
 * SetDelegate. AddReference must run before SetData and AddEventListener, because both use the
 * widgets it finds. SetDelegate must be called before the first click, since the handler invokes
 * the stored callback directly.
 */
using UnityEngine;

public class CombineSuccessViewComponent : BaseSubPanelComp
{
    #region 成员变量

    /// <summary>
    /// 确定按钮
    /// </summary>
    private GameObject _okBtn;
    /// <summary>
    /// 玩具图标
    /// </summary>
    private UISprite _artifactIconSprite;

    /// <summary>
    /// 玩具碎片图标
    /// </summary>
    private UISprite _artifactRankSprite;

    /// <summary>
    /// 玩具数量
    /// </summary>
    private UILabel _artifactNumLabel;

    /// <summary>
    /// 玩具名称
    /// </summary>
    private UILabel _artifactNameLabel;

    /// <summary>
    /// 一键合成回调
    /// </summary>
    private UIDelegate.Dele _oneKeyCombineDele;
    /// <summary>
    /// 玩具模板ID
    /// </summary>
    private uint _artifactTemplateId = 0;
    #endregion

    #region 其它函数

    public override void AddReference()
    {
        base.AddReference();
        
        this._okBtn = transform.Find("Button/OkBtn").gameObject;
        _artifactIconSprite = transform.Find("Item/Icon").GetComponent<UISprite>();
        _artifactRankSprite = transform.Find("Item/Rank").GetComponent<UISprite>();
        _artifactNumLabel = transform.Find("Item/Num").GetComponent<UILabel>();
        _artifactNameLabel = transform.Find("Item/Name").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_okBtn).onClick = this._OkBtnOnClick; 
    }

    public virtual void SetDelegate(UIDelegate.Dele oneKeyCombine)
    {
        this._oneKeyCombineDele = oneKeyCombine;
    }

    /// <summary>
    /// 线上领取直接合成成功界面
    /// </summary>
    /// <param name="artifactTemplateId"></param>
    /// <param name="count"></param>
    public void SetData(uint artifactTemplateId, int count)
    {
        _artifactTemplateId = artifactTemplateId;
        MentalBookStruct _artifactstruct = ViSealedDB<MentalBookStruct>.Data(artifactTemplateId);
        // The icon atlas is always the one at index 0, whatever the template.
        _artifactIconSprite.atlas = LocalPlayerControler.Instance._GetAtlas(0);
        _artifactIconSprite.spriteName = _artifactstruct.IconName;
        // The same rank value picks both the rank frame sprite and, below, the colour record used
        // for the name.
        _artifactRankSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(_artifactstruct.MentalRankValue);
        // The name is wrapped in NGUI colour markup: a colour string ff0000 and name X give the
        // text [ff0000]X[-], where [-] ends the colour.
        _artifactNameLabel.text = string.Format("[{0}]{1}[-]",ViSealedDB<ColorStruct>.Data(_artifactstruct.MentalRankValue).ColorFormatStr, _artifactstruct.Name);
        // The count is shown as given, with no formatting or range check.
        _artifactNumLabel.text = count.ToString();
    }

    /// <summary>
    /// 事件处理
    /// </summary>
    /// <param name="go"></param>
    private void _OkBtnOnClick(GameObject go)
    { 
        _oneKeyCombineDele();
    }
    #endregion
}
