/*
 * Plays the reveal sequence for a hero. SetData reads the hero record, then starts an asynchronous
 * load of its prefab and a coroutine that waits for it. The load callback stores the instance in
 * avatarObj, which the coroutine polls. It then places the model under the effect node, sets the
 * title, the coloured name and the star row, and finally scales in the success icon. AddReference
 * must run first, since it finds every widget and hides the effect, icon and name nodes.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography;

public class UIFaeryActiveWndComponent : BaseWinPanel
{
    private HeroStruct heroStruct;
    private GameObject _fragEffect;
    private GameObject _combinSucced;
    private UIGrid starGrid;
    private GameObject StarPrefab;

    private UILabel ServantNameLabel;
    private GameObject NameContainer;
    private int templateId;
    /// <summary>
    /// Starts true, so close clicks are ignored until _DelayShow clears it. Nothing here sets it
    /// back to true.
    /// </summary>
    private bool isEffect = true;
    private UILabel TitleLabel;
    private GameObject _okBtn;
    private bool servantExist;
    private GameObject NameBackground;
    private float Scale = 100;
    private GameObject xiakechouka;
    uint asynLoadAvatarID;
    GameObject avatarObj = null;
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _fragEffect = transform.Find("CombinEffect").gameObject;
        _combinSucced = transform.Find("CombinEffect/CombinedIcon").gameObject;
        xiakechouka = transform.Find("xiakechouka").gameObject;
        _fragEffect.SetActive(false);
        _combinSucced.SetActive(false);
        xiakechouka.SetActive(false);
        NameContainer = transform.Find("NameContainer").gameObject;
        ServantNameLabel = NameContainer.transform.Find("ServantNameLabel").GetComponent<UILabel>();
        starGrid = NameContainer.transform.Find("Stars/Grid").GetComponent<UIGrid>();
        StarPrefab = NameContainer.transform.Find("Stars/StarPrefab").gameObject;
        NameBackground = NameContainer.transform.Find("Background").gameObject;
        NameContainer.SetActive(false);
        TitleLabel = transform.Find("TitleLabel").GetComponent<UILabel>();
        _okBtn = transform.Find("Cover/Background").gameObject;
        // The panel sits at z -1000 in its parent's space; _ShowModel gives the model its own
        // -1000 offset relative to the effect node.
        transform.localPosition = new Vector3(0, 0, -1000);
    }

    public override void AddEventListener()
    {
        UIEventListener.Get(_okBtn).onClick = this._OkBtnOnClick;
        // Clicking the name background closes the panel the same way as the cover.
        UIEventListener.Get(NameBackground).onClick = this._OkBtnOnClick;
        base.AddEventListener();
    }

    public void SetData(int value,bool servantExist)
    {
        this.servantExist = servantExist;
        templateId = value;
        string prefabName = string.Empty;
        // The int id is cast to uint for the lookup. PrefabName and Scale are read before initView
        // starts loading.
        heroStruct = ViSealedDB<HeroStruct>.Data((uint)value);
        prefabName = heroStruct.PrefabName;
        Scale = heroStruct.Scale;
        initView(prefabName);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void initView(string prefabName)
    {
		// A model from an earlier SetData is destroyed and cleared first. Otherwise the wait loop
		// in _DelayShow would find the old object instead of waiting for the new load.
		if(avatarObj)
		{
			GameObject.Destroy(avatarObj);
			avatarObj=null;
		}
		
		// The returned id is kept in asynLoadAvatarID and reset to 0 by the completion callback.
		asynLoadAvatarID = ResourceModule.AsynLoadGameObject(prefabName , ResType.T_NPC,OnAsynLoadCompleted);
        StartCoroutine(_DelayShow(prefabName));
    }

    private void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        asynLoadAvatarID = 0;
        avatarObj = _instance;
    }

    private void _ShowFragEffect()
    {
        // Turning the effect off and then on makes its components' enable handling run again, even
        // when it was already active.
        _fragEffect.SetActive(false);
        _fragEffect.SetActive(true);
    }

    private void _OkBtnOnClick(GameObject go)
    {
        // Clicks during the reveal are ignored. Afterwards both effect nodes are hidden and the
        // parent controller's Back is called.
        if (isEffect)
        {
            return;
        }
        _combinSucced.SetActive(false);
        _fragEffect.SetActive(false);
        _GetController().GetParent().Back();
    }

    private IEnumerator _DelayShow(string prefabName)
    {
        _ShowFragEffect();
        // The model appears no sooner than 1.75 seconds after the effect starts, and only once the
        // load callback has set avatarObj. Until then the coroutine waits one frame at a time.
        yield return new WaitForSeconds(1.75f);
        while(avatarObj == null)
        {
            yield return null;
        }
        _ShowModel(); 
        xiakechouka.SetActive(true);
        if (servantExist)
        {
            // For an already owned hero, text 362 is formatted with the name and a chip count from
            // the servant window for this template id. Otherwise text 247 is used.
            TitleLabel.text = string.Format(_GetTextName(362), heroStruct.Name, AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(templateId,0));
        }
        else
        {
            TitleLabel.text = _GetTextName(247);
        }
        NameContainer.SetActive(true);
        // StarValue gives the displayed rank, which picks the name colour through
        // ConvertRankToColorRank. It also gives the number of stars.
        ColorStruct nameColorStruct = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(heroStruct.StarValue)));
        ServantNameLabel.text = string.Format("[{0}]{1}[-]", nameColorStruct.ColorFormatStr, heroStruct.Name);

        int showStar = AllWndInstance.Instance.UIServantWndInstance.ServantShowStar(heroStruct.StarValue);
        int rank = AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(heroStruct.StarValue);
        // Stars from an earlier run are removed before the new ones are added as children.
        for (int c = starGrid.transform.childCount - 1; c >= 0; c--)
        {
            NGUITools.Destroy(starGrid.transform.GetChild(c).gameObject);
        }
        for (int idx = 0; idx < showStar; idx++)
        {
            // Each clone uses sprite xing_ plus the rank: rank 3 with showStar 2 adds two stars
            // named xing_3. SetActive(true) enables each clone whatever the prefab's own state.
            GameObject itemObj = NGUITools.AddChild(starGrid.gameObject, StarPrefab);
            UISprite iconSprite = itemObj.GetComponent<UISprite>();
            iconSprite.spriteName = string.Format("xing_{0}", rank);
            itemObj.SetActive(true);
        }
        starGrid.repositionNow = true;
        starGrid.Reposition();
        // From here the close click works, even while the remaining waits run.
        isEffect = false;
        yield return new WaitForSeconds(0.5f);
        // Half a second later the fight power window is checked. Half a second after that, the
        // success icon is scaled in over 0.2 seconds.
        AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();
        yield return new WaitForSeconds(0.5f);
        _StartObjScale(_combinSucced, 0.2f);
        yield return null;
    }

    private void _StartObjScale(GameObject obj, float time)
    {
        obj.SetActive(true);
        // A zero scale keeps the icon invisible until StartScale grows it.
        obj.transform.localScale = Vector3.zero;
        obj.SetActive(true);
        UIScaleItemBase scaleItem = obj.GetComponent<UIScaleItemBase>();
        if (scaleItem == null)
        {
            scaleItem = obj.AddComponent<UIScaleItemBase>();
        }
        // An existing UIScaleItemBase is reused. The end callback is assigned rather than added,
        // so each call replaces it.
        scaleItem.StartScale(3, 1, time);

        scaleItem.OnScaleEnd = delegate()
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundName.ARTIFACT_MERGE_SUCCESS], (int)ConstDefine.SoundManager_SoundLayer.FORGE_SUCCESS_1, 1f);
        };
    }

    private void _ShowModel()
    {
        if (avatarObj)
        {
            avatarObj.SetActive(true);
            avatarObj.transform.parent = _fragEffect.transform;
            // For example, a record Scale of 50 gives a local scale of 100 on each axis.
            avatarObj.transform.localScale = Vector3.one * 2* Scale;
            avatarObj.transform.localPosition = new Vector3(-8, -205, -1000);
            avatarObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            // The model is moved to the NGUI layer so the UI camera draws it. Skinned mesh
            // children are moved too, because setting a layer on the root does not change its
            // children.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] renderers = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer renderer in renderers)
                renderer.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            Animator animator = avatarObj.GetComponent<Animator>();
            // Requires an Animator on the model root; its Show state is played.
            animator.Play("Show");
        }
    }
}
