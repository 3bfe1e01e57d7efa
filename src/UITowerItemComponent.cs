/*
 * Shows one difficulty entry and, each frame, shrinks it and fades its side icons according to how
 * far its world x is from 0, so the entry nearest x 0 looks largest and most opaque. init caches
 * the four child widgets and must run before SetData, which stores the record and index and builds
 * the sprite names from the index.
 */
using UnityEngine;

public class UITowerItemComponent : MonoBehaviour
{
    private UITowerWndComponent _wndComponent;
    private CraftSpace space;
    private int index;
    private UISprite Icon;
    private UISprite LeftIcon;
    private UISprite RightIcon;
    private UILabel TipLabel;
    private bool mbIsCentered;
    public virtual void init(){
        Icon = this.transform.Find("Icon").GetComponent<UISprite>();
        LeftIcon = this.transform.Find("LeftIcon").GetComponent<UISprite>();
        RightIcon = this.transform.Find("RightIcon").GetComponent<UISprite>();
        TipLabel = this.transform.Find("TipLabel").GetComponent<UILabel>();
        

    }
    public virtual void SetData(CraftSpace value,UITowerWndComponent cmp, int idx)
    {
        _wndComponent = cmp;
        space = value;
        index = idx;
        initView();

    }
    private void initView(){
        TipLabel.gameObject.SetActive(false);
        Icon.gameObject.SetActive(true);
        Icon.spriteName = "difficulty_" + index;
        LeftIcon.atlas = RightIcon.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.UIActivityAtlas);
        LeftIcon.spriteName = RightIcon.spriteName = "difficulty_icon_" + index;
        LeftIcon.MakePixelPerfect();
        RightIcon.MakePixelPerfect();
    }
    private void Update()
    {
        gameObject.transform.localScale = _GetScaleValue();
        LeftIcon.alpha = _GetAlpha();
        RightIcon.alpha = _GetAlpha();
    }
    private Vector3 _GetScaleValue()
    {
        // At world x 0.5, delta is 0.2 and the scale is 0.96 of mOrgScale. From x 1 onward, delta
        // stays at 0.4 and the scale at 0.84.
        float distance = Mathf.Abs(gameObject.transform.position.x);
        float delta = Mathf.Min(1, distance) * 0.4f;
        return mOrgScale * (1 - delta * delta);
    }

    private float _GetAlpha()
    {
        // At world x 0.5 the alpha is 0.7. From x 1 onward it stays at 0.4.
        float distance = Mathf.Abs(gameObject.transform.position.x);
        float delta = Mathf.Min(1, distance) * 0.6f;
        return 1 - delta;
    }
    private Vector3 mOrgScale = Vector3.one; 
}
