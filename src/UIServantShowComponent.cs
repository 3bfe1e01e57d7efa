/*
 * Shows a servant's 3D avatar inside a UI panel, with its idle or special animation, weapon
 * effects, click-to-replay and drag-to-rotate. SetData resolves the template ID and looks up the
 * local player's live servant record, which feeds the weapon-effect refresh callback. It then
 * starts InitAvatarAnimation, which reuses an avatar cached on the servant window or loads one
 * asynchronously. showAvatar then parents the avatar, sets its layers and shaders and starts
 * animation. OnEnable and OnDisable start or stop the view, the pending load and the callback.
 * Setting the idle animation to "SpecialSkill20" skips combos, clicks and drags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIServantShowComponent : MonoBehaviour
{
    /// <summary>
    /// The local player's live record with the same template ID, or null if none matches;
    /// weapon-effect refresh and the star callback read from it.
    /// </summary>
    private ReceiveDataServantInPlayerProperty servantProperty;
    [SerializeField]
    [Header("角色的初始角度")]
    private Vector3 InitAvatarYaw = new Vector3(0, 180, 0);

    /// <summary>
    /// The property passed to the first SetData overload; ShowEquipEffect and DisplayEquipEffect
    /// read it, so that overload must have run first.
    /// </summary>
    private ServantInPlayerProperty servantInPlayerProperty;
    private string showVoice = string.Empty;
    private HeroStruct heroStruct;
    private Animator animator;
    private bool SpecialActionIsPlaying = false;
    private string idleAnimation = "Idle";
    
    private GameObject roleBgBtn;
    private GameObject avatarObj;

    private GameObject servantRoot;
    private bool bShow;
    /// <summary>
    /// Non-zero while an asynchronous avatar load is pending; 0 means no load is outstanding.
    /// </summary>
    private uint asynLoadAvatarID = 0;

    private bool isPreviewMode = false;
    /// <summary>
    /// When true, the combo coroutine leaves the last clip playing instead of cross-fading back to
    /// "Show".
    /// </summary>
    private bool isPersistentMode = false;
    private bool isInit = false;

    //显示特效开关
    private bool hideEffect = false;

    /// <summary>
    /// The single handle used to subscribe to EquipMasterStarID changes; AttachCallback ends it
    /// before reattaching, so repeated calls leave one subscription.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> EquipMasterStarIDCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    private void _OnEquipMasterStarIDUpdatedCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        RefreshWeaponEffect();
    }

    public void RefreshWeaponEffect()
    {
        // With no live record, both values stay 0 and heroStruct keeps whatever SetData last
        // loaded.
        int murderCheckStarNum = 0;
        int rankNum = 0;
        if (servantProperty != null)
        {
            murderCheckStarNum = ((ServantInPlayerProperty)servantProperty).ConverMagicStarRank();
            rankNum = servantProperty.GetSuiteRank();
            heroStruct = ViSealedDB<HeroStruct>.Data((int)servantProperty.TemplateID);
        }
        WeaponEffectController.CheckWeaponSuiteEffect(avatarObj, heroStruct, murderCheckStarNum, rankNum, true);
    }

    public void ShowEquipEffect(int id)
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        SuiteRankEffect.EffectLadder rankEffect = SuiteRankEffect.ConvertRankToEffectLadder(id);
        WeaponEffectController.DisplaySuiteEffect(avatarObj, heroStruct, rankEffect);
    }

    public void DisplayEquipEffect()
    {
        WeaponStarEffect.EffectLadder ladder = WeaponStarEffect.ConvertRankToEffectLadder(servantInPlayerProperty.GetSuiteRank());
        WeaponEffectController.DisplayHeroWeaponEffect(avatarObj, heroStruct, ladder);
    }

    private void AttachCallback()
    {
        EquipMasterStarIDCallBack.End();
        if (servantProperty != null)
        {
            servantProperty.EquipMasterStarID.CallbackList.Attach(EquipMasterStarIDCallBack, _OnEquipMasterStarIDUpdatedCallBack);
        }
    }

    public void init()
    {
        if (isInit == true)
        {
            return;
        }
        isInit = true;

        servantRoot = transform.Find("PlayerModel").gameObject;
        roleBgBtn = transform.Find("PlayerModel/RoleBg").gameObject;
        UIEventListener.Get(roleBgBtn).onClick = _RoleBgBtnOnClick;
        UIEventListener.Get(roleBgBtn).onDrag = RoleBgBtnOnDrag;

        // On low render quality, the lights found below this object are turned off once, during
        // the first init.
        if (RenderQualityManager.IsLowLevel() == true)
        {
            Transform _trans = this.transform;
            Light[] lights = _trans.GetComponentsInChildren<Light>();
            foreach (Light light in lights)
            {
                light.gameObject.SetActive(false);
            }
        }
    }

    public void SetData(   ServantInPlayerProperty property, string IdleAnimationName = "Idle", int TemplateID = 0, bool bPersistent = false,bool hideEffect = false)
    {
        //关闭试穿所有动作特效的显示
        this.hideEffect = hideEffect;

        servantInPlayerProperty = property;
        // A zero template ID on the passed property is replaced by the TemplateID argument, and
        // that object is modified in place.
        if (servantInPlayerProperty.TemplateID == 0u)
        {
            servantInPlayerProperty.TemplateID = (uint)TemplateID;
        }
        foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> p in Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            if (p.Property.TemplateID == servantInPlayerProperty.TemplateID)
            {
                servantProperty = p.Property;
                break;
            }
        }
        AttachCallback();
        // Only this overload sets persistent mode; calling the uint overload directly keeps the
        // previous value.
        isPersistentMode = bPersistent;

        SetData(servantInPlayerProperty.TemplateID, IdleAnimationName);
    }

    /// <summary>
    /// Resets servantProperty and searches again, so this overload also works alone; its default
    /// idle clip differs from the other overload's "Idle".
    /// </summary>
    public void SetData(uint templateID, string IdleAnimationName = "Skill24")
    {
        servantProperty = null;
        foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> p in Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            if (p.Property.TemplateID == templateID)
            {
                servantProperty = p.Property;
                break;
            }
        }

        AttachCallback();
        // Cancels any avatar load still pending before a new view starts.
        RemoveEventListener();
        heroStruct = ViSealedDB<HeroStruct>.Data(templateID);
        idleAnimation = IdleAnimationName;
        initView();
    }

    public void RemoveEventListener()
    {
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }
    }

    void initView()
    {
        // A coroutine can't start on an inactive object; if inactive now, OnEnable calls initView
        // later because heroStruct is already set.
        if (gameObject.activeInHierarchy == true)
            StartCoroutine(InitAvatarAnimation());
    }

    IEnumerator InitAvatarAnimation()
    {
        yield return new WaitForSeconds(0.1f);
        if (avatarObj != null)
        {
            // The previous avatar is only hidden, not destroyed, since the servant window may
            // still cache it.
            avatarObj.SetActive(false);
        }
        // Cache hit: shown at once and stored again under its prefab name; miss: any pending load
        // is cancelled and a new one calls OnAsynLoadCompleted.
        avatarObj = AllWndInstance.Instance.UIServantWndInstance.GetCachedServantAvatar(heroStruct.PrefabName);
        if (avatarObj == null)
        {
            if (asynLoadAvatarID > 0)
            {
                ResourceModule.CancleAsynLoad(asynLoadAvatarID);
            }
            asynLoadAvatarID = ResourceModule.AsynLoadGameObject(heroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);
        }
        else
        {
            showAvatar();
            AllWndInstance.Instance.UIServantWndInstance.CacheServantAvatar(heroStruct.PrefabName, avatarObj);
        }
    }

    void showAvatar()
    {
        // Unity's bool test on objects also fails for destroyed ones, so showAvatar does nothing
        // until an avatar and root exist.
        if (avatarObj && servantRoot && servantRoot.transform)
        {
            avatarObj.SetActive(true);
            avatarObj.transform.parent = servantRoot.transform;
            avatarObj.transform.localPosition = new Vector3(-152f, -168, -400f);
            avatarObj.transform.localEulerAngles = InitAvatarYaw;
            // Scale is twice the hero's table scale, e.g. Scale 1.5 gives 3.
            avatarObj.transform.localScale = Vector3.one * 2 * heroStruct.Scale;
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            // In the equip-suit state the suit panel shows its default effect; otherwise the
            // effect is cleared when hideEffect is set, or else rebuilt from the live record.
            if (AllWndInstance.Instance.UIServantWndInstance.Comp != null && AllWndInstance.Instance.UIServantWndInstance.Comp.ShowState == UIServantWndComponent.SERVANT_SHOW_STATE.EQUIP_SUIT_WND)
            {
                AllWndInstance.Instance.UIServantWndInstance.Comp.servantSuitPanelComponent.ShowDefaultEffect();
            }
            else
            {
                if (hideEffect)
                {
                    WeaponEffectController.ClearWeaponSuiteEffect(avatarObj);
                }
                else
                {
                    RefreshWeaponEffect();
                }
            }
           


            SkinnedMeshRenderer[] skins = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (var skin in skins)
            {
                // 出师（技能5）特效动作需要特殊处理，否则会出现挡头
                if (idleAnimation == "SpecialSkill20")
                {
                    if (skin.transform.gameObject.GetComponent<ForceUILayer>() != null)
                        GameObject.Destroy(skin.gameObject.GetComponent<ForceUILayer>());

                    skin.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                }
                else
                {
                    // For normal clips, the 3D mode moves the root and adds a ForceUILayer to each
                    // skin. The other mode pushes the root to z 1000, removes any ForceUILayer and
                    // puts the skin on the NGUI layer.
                    if (AllWndInstance.Instance.UIServantWndInstance.show3DServant)
                    {
                        servantRoot.transform.localPosition = new Vector3(-48, -66, 0);
                        if (skin.transform.gameObject.GetComponent<ForceUILayer>() == null)
                            skin.transform.gameObject.AddComponent<ForceUILayer>().Layer = UnityLayerAndTags.mUnityLayer_Unkown_LayerIndex;
                    }
                    else
                    {
                        servantRoot.transform.localPosition = new Vector3(-48, -0, 1000);
                        if (skin.transform.gameObject.GetComponent<ForceUILayer>() != null)
                            GameObject.Destroy(skin.gameObject.GetComponent<ForceUILayer>());

                        skin.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                    }
                }

                // On low quality, every material of each skin gets the self-illumin diffuse
                // shader, a fixed grey colour and _RimPower 8.
                if (RenderQualityManager.IsLowLevel() == true)
                {
                    Shader BrilliantShader = Shader.Find("<<Haymaker>>/Character/Self-Illumin/Diffuse");
                    foreach (var material in skin.materials)
                    {
                        material.shader = BrilliantShader;
                        Color _mainColor = new Color(0.627451f, 0.627451f, 0.627451f);
                        material.color = _mainColor;
                        material.SetFloat("_RimPower", 8);

                    }
                }
            }

            animator = avatarObj.GetComponent<Animator>();
            // AlwaysAnimate keeps the Animator running even when its renderers are culled.
            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            //出师特效（技能5）需要特殊播放动作，否则会出现挡头
            if (idleAnimation == "SpecialSkill20")
            {
                animator.Play(idleAnimation);
            }
            else
            {
                // StopCoroutine with a name only stops coroutines started by that same name, so
                // the combo is always started by its string name.
                try
                {
                    SpecialActionIsPlaying = false;
                    StopCoroutine("PlayComboAnimation");
                    if (this.gameObject != null && this.gameObject.activeInHierarchy)
                    {
                       StartCoroutine("PlayComboAnimation");
                    }
                }
                catch (System.Exception ex)
                {
                    HayDebug.LogError(ex.Message);
                }
            }
        }
    }

    public void RefreshServantShow()
    {
        showAvatar();
    }

    void OnEnable()
    {
        if (avatarObj != null)
        {
            avatarObj.SetActive(false);
        }

        if (heroStruct != null)
        {
            initView();
        }

        AttachCallback();
    }

    void OnDisable()
    {
        StopCoroutine("PlayComboAnimation");
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
            asynLoadAvatarID = 0;
        }
        EquipMasterStarIDCallBack.End();
    }

    void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // Clears the pending-load ID and destroys the current avatar before showing and caching
        // the new instance.
        asynLoadAvatarID = 0;
        DestoryAvatarObj();
        avatarObj = _instance;
        showAvatar();
        AllWndInstance.Instance.UIServantWndInstance.CacheServantAvatar(heroStruct.PrefabName, avatarObj);
    }

    public void _RoleBgBtnOnClick(GameObject go)
    {
        if (idleAnimation == "SpecialSkill20")
            return;

        // Ignored while a combo is running or before an Animator has been found.
        if (SpecialActionIsPlaying == false && animator != null)
        {
            StopCoroutine("PlayComboAnimation");
            StartCoroutine("PlayComboAnimation");
        }
    }

    void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if (idleAnimation == "SpecialSkill20")
            return;

        if (avatarObj)
        {
            // Each drag event turns the avatar a fixed 10 degrees, whatever the size of delta.x:
            // leftward drags give positive yaw and rightward drags negative.
            if (delta.x < 0)
            {
                avatarObj.transform.Rotate(new Vector3(0, 10, 0));
            }
            else if (delta.x > 0)
            {
                avatarObj.transform.Rotate(new Vector3(0, -10, 0));
            }
        }
    }

    IEnumerator PlayComboAnimation()
    {
        // The show voice stops other effect sounds first so that it plays alone.
        if (!string.IsNullOrEmpty(heroStruct.ShowVoice))
        {
            SoundManager.Instance.StopEffectSound();
            SoundManager.Instance.PlayEffectSoundUniqueMode(heroStruct.ShowVoice, 150, 1);
        }

        SpecialActionIsPlaying = true;
        if (animator != null)
        {
            animator.Play(idleAnimation);
        }
        // Waits for the clip length looked up by prefab and clip name, then fades back to "Show"
        // over 0.25 seconds unless persistent mode is on.
        float length1 = cCharacterManager.GetAnimationLenght(heroStruct.PrefabName, idleAnimation);
        yield return new WaitForSeconds(length1);
        if (animator != null && !isPersistentMode)
        {
            animator.CrossFade("Show", 0.25f);
        }
        SpecialActionIsPlaying = false;
    }

    /// <summary>
    /// Turning the object on or off triggers OnEnable or OnDisable, which rebuild or tear down the
    /// avatar view.
    /// </summary>
    public void SetShow(bool bShow)
    {
        this.bShow = bShow;
        if (bShow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void DisableTitle()
    {

    }

    /// <summary>
    /// Destroys the avatar and nulls the field, so later bool checks on avatarObj fail.
    /// </summary>
    public void DestoryAvatarObj()
    {
        if (avatarObj)
        {
            GameObject.Destroy(avatarObj);
            avatarObj = null;
        }
    }
}
