/*
 * Shows the local player's follow-servant hero as a 3D avatar under this object and adapts it to
 * render quality. A FollowServantId callback sets the hero id and calls ChangeAvatar, which starts
 * an asynchronous prefab load. OnAsynLoadCompleted replaces the old avatar, places it from
 * inspector values combined with the hero record, and plays the show animation. Quality changes
 * toggle child lights, whiten materials at low quality, or reload the avatar when a higher level
 * changes. A static Instance exposes the first component that woke.
 */
using UnityEngine;

public class MainCityAvatarComponent : MonoBehaviour {
	
	/// <summary>
	/// Animation state played on show for every hero except id 1001, which uses a fixed state
	/// instead.
	/// </summary>
	public string showAnimatorName;
	/// <summary>
	/// Base scale, multiplied by the hero's percentage Scale; a zero vector leaves the prefab's own
	/// scale.
	/// </summary>
	public Vector3 scale;
	public Vector3 position;
	/// <summary>
	/// Euler angles used only when the hero record's ShowRotation is all zero.
	/// </summary>
	public Vector3 rotation;
	
	/// <summary>
	/// Id of the hero being shown; 0 is replaced by 1001 when a load starts.
	/// </summary>
	private int avatarId= 0;
	private GameObject avatarObj;
	
	private HeroStruct heroStruct;
	
	private static MainCityAvatarComponent _instance = null;
	public static MainCityAvatarComponent Instance
	{
		get { return _instance; }
	}
	
	private Color defaultColor = new Color (0.7294118f,0.6745098f,0.6745098f);
	private Animator animator;
	
	/// <summary>
	/// Handle of the pending asynchronous load, or 0 when there is none; kept so a newer request or
	/// destruction can cancel it.
	/// </summary>
	private uint asynLoadAvatarID;
	private ViAsynCallback<ViReceiveDataNode, object> _followServantCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    UnityEngine.Light[] lightList;
    /// <summary>
    /// Quality level last applied; on a change it decides whether the avatar must be reloaded.
    /// </summary>
    RenderQualityManager.RenderLevel renderLevelLevel;
    void Awake()
	{
		if (Player.LocalPlayer != null)
		{
			// The callback is attached first so later FollowServantId changes reload the avatar.
			// The direct call then performs the first load with dummy arguments, which the handler
			// ignores. Without a local player, no avatar is loaded here.
			Player.LocalPlayer.Property.FollowServantId.CallbackList.Attach(_followServantCallback, _OnCallBack);
	        _OnCallBack(0, null, null);
		}
		
		// Only the first instance to wake becomes Instance; later ones leave it unchanged.
		if (_instance == null)
		{
			_instance = this;
		}

        renderLevelLevel = RenderQualityManager.Level;
        RenderQualityManager.OnQualityLevelChanged += OnQualityLevelChanged;
        // Lights are captured once here, so lights added under this object later are not toggled
        // by quality changes.
        lightList = transform.GetComponentsInChildren<UnityEngine.Light>();
    }

    void OnDestroy()
    {
        // Ends the property subscription and cancels any pending load, then unhooks the quality
        // event, undoing what Awake set up.
        _followServantCallback.End();
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }
        RenderQualityManager.OnQualityLevelChanged -= OnQualityLevelChanged;
    }

    void OnQualityLevelChanged()
    {
        // Lights stay on at every level except low.
        foreach (UnityEngine.Light light in lightList)
        {
            light.gameObject.SetActive(!RenderQualityManager.IsLowLevel());
        }
        if (avatarObj != null)
        {
            if (RenderQualityManager.IsLowLevel())
            {
                // At low quality, every material on the avatar's skinned meshes, inactive ones
                // included, is set to white.
                SkinnedMeshRenderer[] renderAgents = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (SkinnedMeshRenderer renderAgent in renderAgents)
                {
                    foreach (Material mat in renderAgent.materials)
                    {
                        mat.color = Color.white;
                    }
                }
            }
            else
            {
                // Changing to a different higher-than-low level reloads the avatar; the level is
                // updated first so the load uses the new level.
                if (renderLevelLevel != RenderQualityManager.Level)
                {
                    renderLevelLevel = RenderQualityManager.Level;
                    ChangeAvatar();
                }
            }
        }
        // The level is recorded on every path, so a later call at the same level never reloads.
        // This also keeps the call made at the end of each load from starting another load.
        renderLevelLevel = RenderQualityManager.Level;
    }

    void _OnCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // The new id is read from the property rather than from the callback arguments, which is
        // why Awake can call this with zeros.
        avatarId = (int)Player.LocalPlayer.Property.FollowServantId;
        ChangeAvatar();
	}

	void ChangeAvatar()
	{
        // For example, a FollowServantId of 0 loads hero 1001, and PlayShowAnimation then plays
        // Skill23 for it.
        if (avatarId == 0)
        {
            avatarId = 1001;
        }
		heroStruct = ViSealedDB<HeroStruct>.Data(avatarId);
        // A pending load is cancelled first, so when ids change quickly only the latest request
        // goes on to replace the avatar.
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }
        asynLoadAvatarID = ResourceModule.AsynLoadGameObject(heroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);
    }

    void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // Clearing the handle marks that no load is pending, so OnDestroy and ChangeAvatar do not
        // cancel a load that has already finished.
        asynLoadAvatarID = 0;
        // The previous avatar is destroyed before the new object is adopted.
        if (avatarObj)
        {
            GameObject.Destroy(avatarObj);
        }
        avatarObj = _instance;
        // Unity's overloaded equality makes this true once the component has been destroyed, so no
        // placement happens in that case.
        if (this == null || transform == null)
        {
            return;
        }

        if (avatarObj != null)
        {
            avatarObj.SetActive(true);
            avatarObj.transform.parent = transform;
            avatarObj.transform.localPosition = position;
            // ShowRotation is in thousandths of a degree: X=0, Y=180000, Z=0 gives a 180 degree
            // turn about Y. An all-zero record falls back to the inspector rotation.
            if (heroStruct.ShowRotation.X != 0 || heroStruct.ShowRotation.Y != 0 || heroStruct.ShowRotation.Z != 0)
            {
                avatarObj.transform.localRotation = Quaternion.Euler(heroStruct.ShowRotation.X / 1000.0f, heroStruct.ShowRotation.Y / 1000.0f, heroStruct.ShowRotation.Z / 1000.0f);
            }
            else
            {
                avatarObj.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
            }
            // Hero Scale is a percentage: an inspector scale of (1,1,1) with Scale 120 gives 1.2
            // on each axis.
            if (scale != Vector3.zero)
            {
                avatarObj.transform.localScale = scale * (heroStruct.Scale / 100.0f);
            }
            animator = avatarObj.transform.GetComponent<Animator>();

            // The root and every skinned mesh go on the player layer. The pick object is set
            // afterwards, so its pick layer wins if it also carries a mesh.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_Player_LayerIndex;
            SkinnedMeshRenderer[] renderAgents = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer renderAgent in renderAgents)
            {
                renderAgent.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_Player_LayerIndex;
            }

            // The servant's star rank and suite rank from the local player's data choose the
            // weapon suite effect on the new avatar.
            ServantInPlayerProperty pertyInfo = (ServantInPlayerProperty)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
            WeaponEffectController.CheckWeaponSuiteEffect(avatarObj, heroStruct, PropertyExtend.ConverMagicStarRank(pertyInfo), PropertyExtend.GetSuiteRank(pertyInfo), false);

            HitedAgent pickObject = avatarObj.GetComponentInChildren<HitedAgent>();
            if (pickObject)
            {
                pickObject.gameObject.layer = UnityLayerAndTags.mUnityLayer_Player_pick_LayerIndex;
            }

            if (animator != null)
            {
                // AlwaysAnimate keeps the animator updating even while the avatar is off-screen.
                animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            }
            PlayShowAnimation();
        }
        // Runs even when the loaded object is null and applies the current quality to the lights
        // and to the new avatar's materials. renderLevelLevel already matches the current level
        // here, so this call does not reload.
        OnQualityLevelChanged();
    }

	void PlayShowAnimation()
	{
		if (animator != null)
		{
            // Hero 1001 always plays Skill23, and every other hero plays the inspector's
            // showAnimatorName. The weapon effect is checked again after each play.
            if (avatarId == 1001)
            {
                animator.Play("Skill23");
            }
            else
            {
                animator.Play(showAnimatorName);
            } 
            ServantInPlayerProperty pertyInfo = (ServantInPlayerProperty)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
            WeaponEffectController.CheckWeaponSuiteEffect(avatarObj, heroStruct, PropertyExtend.ConverMagicStarRank(pertyInfo), PropertyExtend.GetSuiteRank(pertyInfo), false);
		}
	}

    public void ActiveRoleGameObject(bool value)
    {
        this.gameObject.SetActive(value);
        // Only activation replays the show animation; deactivation just hides the object.
        if (value)
        {
            PlayShowAnimation();
        }
    }
}
