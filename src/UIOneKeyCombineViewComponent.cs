/*
 * Confirm view for a one-key combine, showing an artifact's icon, rank, and rank-colored name. The
 * OK and Cancel buttons call delegates supplied through SetDelegate, so the owner decides what
 * combining and closing do.
 */
using UnityEngine;

/// <summary>
/// 描述   一键融合Component 
/// </summary>
public class UIOneKeyCombineViewComponent : BaseSubPanelComp
{
    private GameObject _okBtn;
    private GameObject _cancelBtn;

    private UISprite _artifactIconSprite;
    private UISprite _artifactRankSprite;
    private UILabel _artifactNumLabel;
    private UILabel _artifactNameLabel;

    private UIDelegate.Dele _oneKeyCombineDele;
    private UIDelegate.Dele _closeDele;

    private uint _artifactTemplateId;

    public override void AddReference()
    {
        base.AddReference();

        // Every child path here is required; a missing one fails during AddReference.
        _okBtn = transform.Find("Button/OkBtn").gameObject;
        _cancelBtn = transform.Find("Button/CancelBtn").gameObject;

        _artifactIconSprite = transform.Find("Item/Icon").GetComponent<UISprite>();
        _artifactRankSprite = transform.Find("Item/Rank").GetComponent<UISprite>();
        _artifactNumLabel = transform.Find("Item/Num").GetComponent<UILabel>();
        _artifactNameLabel = transform.Find("Item/Name").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // The listeners invoke the delegates directly, so SetDelegate must run before either
        // button can be pressed.
        UIEventListener.Get(_okBtn).onClick = _OkBtnOnClick;
        UIEventListener.Get(_cancelBtn).onClick = __CancelBtnOnClick;
    }

    public virtual void SetDelegate(UIDelegate.Dele oneKeyCombine, UIDelegate.Dele closeDele)
    {
        _oneKeyCombineDele = oneKeyCombine;
        _closeDele = closeDele;
    }

    public void SetData(uint artifactTemplateId)
    {
        _artifactTemplateId = artifactTemplateId;
        MentalBookStruct curArtifactData = ViSealedDB<MentalBookStruct>.Data(artifactTemplateId);

        // The icon always comes from atlas 0 of LocalPlayerControler; the sprite name comes from
        // the artifact row.
        _artifactIconSprite.atlas = LocalPlayerControler.Instance._GetAtlas(0);
        _artifactIconSprite.spriteName = curArtifactData.IconName;
        _artifactRankSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(curArtifactData.MentalRankValue);
        // Wraps the name in NGUI color markup, [color]name[-], with the color format string looked
        // up by the artifact's rank value.
        _artifactNameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(curArtifactData.MentalRankValue).ColorFormatStr, curArtifactData.Name);
    }

    /// <summary>
    /// 描述    一键融合按钮响应方法
    /// </summary>
    private void _OkBtnOnClick(GameObject go)
    {
        _oneKeyCombineDele();
    }

    /// <summary>
    /// 描述   关闭按钮响应方法
    /// </summary>
    private void __CancelBtnOnClick(GameObject go)
    {
        _closeDele();
    }
}
