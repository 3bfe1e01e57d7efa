/*
 * Shows a servant's 3D model inside a UI panel beside a grid of magic-rank items, and lets the
 * player rotate the model and pick an item to preview. SetData must run before Show(true), because
 * initView and the model loading read the stored property and hero record. Showing selects the
 * highest reached item. After a short delay it takes the model from the servant window's cache or
 * loads it asynchronously, and either path ends in showAvatar, which places the model, plays the
 * intro animation and applies the weapon effect for the selected item. Hiding destroys the model
 * and cancels any pending load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIServantMagicShowComponent : MonoBehaviour 
{
    [SerializeField]
    private GameObject servantRoot;
    [SerializeField]
    [Header("角色的初始角度")]
    private Vector3 InitAvatarYaw = new Vector3(0, 180, 0);
    [SerializeField]
    private GameObject roleBgBtn;

    [SerializeField]
    private UIGrid ItemGrid;
    [SerializeField]
    private GameObject ItemSelectedView;

    private ServantInPlayerProperty servantInPlayerProperty;
    private HeroStruct heroStruct;

    private GameObject avatarObj;
    /// <summary>
    /// Handle of the pending asynchronous model load; 0 means none is pending, and it is cancelled
    /// before a new load starts or when the model is destroyed.
    /// </summary>
    private uint asynLoadAvatarID = 0;
    private Animator animator;

    /// <summary>
    /// Filled on the first initView from the grid's children, so items added to the grid afterwards
    /// are not picked up.
    /// </summary>
    private UIServantMagicShowItemComponent[] itemComponentList;
    private UIServantMagicShowItemComponent currentShowItemComponent;
    

    public void init()
    {
	
	}

    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);

        // Assigning onDrag instead of adding to it keeps a single handler across repeated SetData
        // calls.
        UIEventListener.Get(roleBgBtn).onDrag = RoleBgBtnOnDrag;
    }

    private void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        // Drags that arrive before the model has loaded are ignored.
        if (!avatarObj)
        {
            return;
        }

        // Each drag event turns the model a fixed 10 degrees about Y whatever the drag length:
        // leftward turns +10, rightward -10, and zero x does nothing.
        if (delta.x < 0.0f)
        {
            avatarObj.transform.Rotate(new Vector3(0, 10, 0));
        }
        else if (delta.x > 0.0f)
        {
            avatarObj.transform.Rotate(new Vector3(0, -10, 0));
        }
    }

    public void initView()
    {
        if (itemComponentList == null)
        {
            itemComponentList = ItemGrid.transform.GetComponentsInChildren<UIServantMagicShowItemComponent>();
        }

        int curStar = servantInPlayerProperty.MagicProperty.MagicStar;
        // Five stars per rank, starting at rank 4: stars 1 to 5 give rank 4, star 6 gives rank 5
        // and star 11 gives rank 6.
        int curRank = (curStar - 1) / 5 + 4;
        currentShowItemComponent = itemComponentList[0];

        // Items are checked in grid order, so the selection ends on the last item whose LockRank
        // is reached; if none is reached, the first item stays selected.
        for (int i = 0; i < itemComponentList.Length; i++)
        {
            itemComponentList[i].SetData(servantInPlayerProperty);

            if (curRank >= itemComponentList[i].LockRank)
            {
                currentShowItemComponent = itemComponentList[i];
            }
            
        }

        // The one shared selection marker is moved under the chosen item.
        currentShowItemComponent.UpdateSelectedView(ItemSelectedView);

        StartCoroutine(InitAvatarAnimation());
    }

    public void Show(bool value)
    {
        gameObject.SetActive(value);
        // Tests activeInHierarchy rather than value, so when a parent is inactive, Show(true)
        // takes the hide path and destroys the model.
        if (gameObject.activeInHierarchy)
        {
            initView();
        }
        else
        {
            DestoryAvatarObj();
        }
    }

    /// <summary>
    /// 加载或者查找场景中模型以及动画
    /// </summary>
    /// <returns></returns>
    IEnumerator InitAvatarAnimation()
    {
        // avatarObj is not set until this delay passes and either the cache lookup or the load
        // callback supplies the model.
        yield return new WaitForSeconds(0.1f);

        avatarObj = AllWndInstance.Instance.UIServantWndInstance.GetCachedServantAvatar(heroStruct.PrefabName);

        // On a cache miss, any earlier pending load is cancelled first, so only the newest handle
        // is kept.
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
            // After placement, the cached model is stored again under the same prefab name.
            AllWndInstance.Instance.UIServantWndInstance.CacheServantAvatar(heroStruct.PrefabName, avatarObj);
        }
    }

    /// <summary>
    /// 技能/魔法展示页面在展示角色时，始终显示为低级武器光效
    /// </summary>
    public void DisplayWeaponEffect()
    {
        // The effect ladder is derived from the selected item's LockRank, so clicking another item
        // changes the weapon effect without reloading the model.
        WeaponStarEffect.EffectLadder ladder = WeaponStarEffect.ConvertRankToEffectLadder(currentShowItemComponent.LockRank);
        WeaponEffectController.DisplayHeroWeaponEffect(avatarObj, heroStruct, ladder);
    }

    /// <summary>
    /// 显示avatar，并播放动画
    /// </summary>
    private void showAvatar()
    {
        // Does nothing if the model or the mount root is missing.
        if (avatarObj && servantRoot && servantRoot.transform)
        {
            WeaponEffectController.ClearWeaponSuiteEffect(avatarObj);    // 清除该模型身上的武器套装以及UI角度下的特效（如果有的话）

            avatarObj.SetActive(true);
            avatarObj.transform.parent = servantRoot.transform;
            avatarObj.transform.localPosition = new Vector3(-152, -168, -400);   // 角色模型Scale过大，跟初始位置有关系没法调，所以在这里调整
            avatarObj.transform.localEulerAngles = InitAvatarYaw;
            // Doubles the hero's configured scale; for example, Scale 1.5 gives 3.
            avatarObj.transform.localScale = Vector3.one * 2 * heroStruct.Scale;
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;

            // The NGUI layer is applied to the root and to every skinned mesh, including inactive
            // children, so they all share the UI layer.
            SkinnedMeshRenderer[] skinnedMeshRendererArray = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            foreach (SkinnedMeshRenderer oneSkinnedMeshRenderer in skinnedMeshRendererArray)
            {
                oneSkinnedMeshRenderer.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;

                // On low render quality, every material of each skinned mesh gets the replacement
                // shader, a grey tint of 160/255 per channel and a rim power of 8.
                if (RenderQualityManager.IsLowLevel())
                {
                    Shader npcShader = Shader.Find("<<Haymaker>>/Character/Self-Illumin/Diffuse");

                    foreach (Material oneMaterial in oneSkinnedMeshRenderer.materials)
                    {
                        oneMaterial.shader = npcShader;
                        oneMaterial.color = new Color(160.0f / 255.0f, 160.0f / 255.0f, 160.0f / 255.0f);
                        oneMaterial.SetFloat("_RimPower", 8f);
                    }
                }
            }

            animator = avatarObj.GetComponent<Animator>();
            //禁用该动作，使置于背后的武器能够在视角放大时显示。（因为是用world-space UI实现，该动作系统实现上会导致只看到后面的武器）
            //虽然视角放大时主角是背对着镜头的，但动作系统还是会实时去改任何一根骨骼的位置，目前只知道耳环位置会使目标可见，但其他位置不太清楚，锁定此动作
            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;   

            // Stopping by name before restarting keeps a single combo running when the model is
            // shown again; this works because the coroutine is also started by name.
            StopCoroutine("PlayComboAnimation");
            StartCoroutine("PlayComboAnimation");

            DisplayWeaponEffect();
        }
    }

    IEnumerator PlayComboAnimation()
    {
        // The hero's show voice plays only when one is configured, and any playing effect sound is
        // stopped first.
        if (!string.IsNullOrEmpty(heroStruct.ShowVoice))
        {
            SoundManager.Instance.StopEffectSound();       
            SoundManager.Instance.PlayEffectSoundUniqueMode(heroStruct.ShowVoice, 150, 1.0f);
        }

        if (animator != null)
        {
            animator.Play("Skill24");
        }

        // Waits for the Skill24 clip length, looked up by prefab and clip name, then blends into
        // the Show state over 0.25 seconds.
        float length1 = cCharacterManager.GetAnimationLenght(heroStruct.PrefabName, "Skill24");
        yield return new WaitForSeconds(length1);

        if (animator != null)
        {
            animator.CrossFade("Show", 0.25f);
        }
    }

    private void OnAsynLoadCompleted(GameObject _instance, Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // Clearing the handle marks the load as finished, so DestoryAvatarObj will not try to
        // cancel it.
        asynLoadAvatarID = 0;
        avatarObj = _instance;
        AllWndInstance.Instance.UIServantWndInstance.CacheServantAvatar(heroStruct.PrefabName, avatarObj);
        showAvatar();
    }

	//销毁该角色的整个模型
    public void DestoryAvatarObj()
    {
        // Cancels an in-flight load and then destroys the placed model, resetting both fields so a
        // later Show starts over.
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
            asynLoadAvatarID = 0;
        }

        if (avatarObj)
        {
            Destroy(avatarObj);
            avatarObj = null;
        }
    }

    public void OnItemClick(UIServantMagicShowItemComponent itemComponent)
    {
        // Moves the marker, records the choice and refreshes the weapon effect for the new item's
        // rank.
        itemComponent.UpdateSelectedView(ItemSelectedView);
        currentShowItemComponent = itemComponent;
        DisplayWeaponEffect();
    }
}
