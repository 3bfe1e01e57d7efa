/*
 * Builds skill icon heads from one shared prefab held in the static UISkillHeadPrefab. createHead
 * instantiates that prefab and, when it carries no UISkillHeadComponent, adds one and runs init.
 * SetData then stores the size type, icon name, rank and flags, looks up a ColorStruct for the
 * rank and draws the icon texture through UICommonItemHeadComponent.
 */
using UnityEngine;

public class UISkillHeadComponent :MonoBehaviour {

    public static GameObject UISkillHeadPrefab;

    public const int TYPE_SIZ_65 = 0;
    public const int TYPE_SIZ_54 = 1;
    public const int TYPE_SIZ_40 = 2;
    UISprite RankBgSprite;
    UITexture IconSprite;
    UISprite ShuiMoBgSprite;

    int _headSizeType;
    string _IconName;
    int _rank;
    bool _isOpen;
    bool _showShuiMo;

    ColorStruct _colorStruct;

    public void init() {
        IconSprite = transform.Find("Icon").GetComponent<UITexture>();
    }

    public void SetData(int headSizeType,string headIcon,int rank = 0,bool isOpen = true,bool showShuiMo=false) {
        _headSizeType = headSizeType;
        _rank = rank;
        _IconName = headIcon;
        _isOpen = isOpen;
        _showShuiMo = showShuiMo;
        _colorStruct = ViSealedDB<ColorStruct>.Data(_rank);
        initView();
    }

    void initView() {
        // The texture is chosen from the icon name and the open flag.
        UICommonItemHeadComponent.SetSkillIconTexture(IconSprite, _IconName, _isOpen);
    }

    public static GameObject createHead(int headSizeType,string headIcon,int rank = 0,bool isOpen = true,bool showShuiMo=false) {
        if(UISkillHeadPrefab == null) {
            // The prefab is loaded on the first call and reused by all later calls.
            UISkillHeadPrefab = ResourceModule.LoadGameObject("P_UISkillHead", ResType.T_UIWnd);
        }
        GameObject uiHeadGO = GameObject.Instantiate(UISkillHeadPrefab) as GameObject;
        uiHeadGO.SetActive(true);
        UISkillHeadComponent uiHeadComponent = uiHeadGO.GetComponent<UISkillHeadComponent>();
        if(uiHeadComponent == null) {
            uiHeadComponent = uiHeadGO.AddComponent<UISkillHeadComponent>();
            // init, which binds the "Icon" texture, runs only when the component is added here; a
            // component already on the prefab is used as it is.
            uiHeadComponent.init();
        }
        uiHeadComponent.SetData(headSizeType,headIcon, rank,isOpen,showShuiMo);
        return uiHeadGO;
    }
}
