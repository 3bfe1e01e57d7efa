/*
 * Shows a servant's 3D model in the UI and plays its showcase animation. SetData cancels any
 * pending load and stores the property, template and idle name. initView then hides the current
 * model and asks the servant view window for a cached model under the template's prefab name. On a
 * miss, it starts an asynchronous load whose callback, OnAsynLoadCompleted, places and caches the
 * new instance. showAvatar poses the model, then either plays the SpecialSkill20 state or starts
 * the PlayComboAnimation coroutine. asynLoadAvatarID is 0 when no load is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIServantShowViewComponent : MonoBehaviour
{
	ServantInPlayerProperty servantInPlayerProperty;
	HeroStruct heroStruct;
	Animator animator;
	string idleAnimation = "Idle";

	bool SpecialActionIsPlaying = false;

	GameObject roleBgBtn;

	GameObject avatarObj;
	GameObject servantRoot;

	bool bShow = false;


	uint asynLoadAvatarID;

	public void init()
	{
		servantRoot = transform.Find("PlayerModel").gameObject;
		

		roleBgBtn = transform.Find("PlayerModel/RoleBg").gameObject;

		// Tapping the backdrop replays the combo and dragging on it spins the model. Both are
		// ignored when the idle name is SpecialSkill20.
		UIEventListener.Get(roleBgBtn).onClick = _RoleBgBtnOnClick;
		UIEventListener.Get(roleBgBtn).onDrag = RoleBgBtnOnDrag;



	}

	public void SetData(ServantInPlayerProperty property, string IdleAnimationName = "Idle")
	{
		RemoveEventListener();
		servantInPlayerProperty = property;
		heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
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


	public void initView()
	{
		if (avatarObj != null)
		{
			avatarObj.SetActive(false);
		}

		//获取缓存中的avatar,如果没有则需要新创建
		avatarObj = AllWndInstance.Instance.UIServantViewWndInstance.GetCachedServantAvatar(heroStruct.PrefabName);
		if (avatarObj == null)
		{
			RemoveEventListener();
			asynLoadAvatarID = ResourceModule.AsynLoadGameObject(heroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);
		}
		else
		{
			showAvatar();
			AllWndInstance.Instance.UIServantViewWndInstance.CacheServantAvatar(heroStruct.PrefabName, avatarObj);
		}
	}

	void showAvatar()
	{
		if (avatarObj != null && servantRoot != null && servantRoot.transform != null)
		{
			avatarObj.SetActive(true);
			avatarObj.transform.parent = servantRoot.transform;

			// The model gets a fixed local position under PlayerModel, a 180 degree turn about Y
			// and twice the template's Scale; for example, Scale 1.5 gives a uniform scale of 3.
			avatarObj.transform.localPosition = new Vector3(-152, -168, -400);
			avatarObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
			avatarObj.transform.localScale = Vector3.one * 2 * heroStruct.Scale;

			avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
			//播放装备法宝特效 
			WeaponEffectController.CheckWeaponSuiteEffect(avatarObj, heroStruct, servantInPlayerProperty.ConverMagicStarRank(), servantInPlayerProperty.GetSuiteRank(), true);


			// Inactive renderers are included. Each one loses any ForceUILayer component and is
			// moved to the NGUI layer. Outside SpecialSkill20 mode, the PlayerModel root is also
			// moved to a fixed position.
			SkinnedMeshRenderer[] renderers = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (SkinnedMeshRenderer renderer in renderers)
			{
				if (idleAnimation == "SpecialSkill20")
				{
					if (renderer.transform.gameObject.GetComponent<ForceUILayer>() != null)
					{
						Destroy(renderer.gameObject.GetComponent<ForceUILayer>());
					}
					
					renderer.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
				}
				else
				{
					servantRoot.transform.localPosition = new Vector3(-48, 0, 1000);
					if (renderer.transform.gameObject.GetComponent<ForceUILayer>() != null)
					{
						Destroy(renderer.gameObject.GetComponent<ForceUILayer>());
					}
					renderer.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
				}
			}



			animator = avatarObj.GetComponent<Animator>();
			animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
			if (idleAnimation == "SpecialSkill20")
			{
				animator.Play(idleAnimation);
			}
			else {
				try
				{
					SpecialActionIsPlaying = false;
					// The coroutine is stopped and started by name because StopCoroutine with a
					// string only stops coroutines started by that string. Starting is skipped on
					// an inactive object, where Unity refuses to start coroutines.
					StopCoroutine("PlayComboAnimation");
					if (gameObject != null && gameObject.activeSelf)
					{
						StartCoroutine("PlayComboAnimation");
					}
				}
				catch (Exception ex)
				{
					HayDebug.LogError(ex.Message);
				}

			}

		}
	}
	
	/// <summary>
	/// 刷新Servant的形象百搭法宝
	/// </summary>
	public void RefreshServantShow()
	{
		showAvatar();
	}


	/// <summary>
	/// Re-enabling rebuilds the model only after SetData has supplied a template.
	/// </summary>
	void OnEnable()
	{
		if (heroStruct != null)
		{

			//初始化Avatar
			initView();
		}
	}

	void OnDisable()
	{


		StopCoroutine("PlayComboAnimation");
		if (asynLoadAvatarID > 0)
		{
			ResourceModule.CancleAsynLoad(asynLoadAvatarID);
		}
	}


	void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
	{
		// The id is cleared first, so later cancel checks see no pending load.
		asynLoadAvatarID = 0;

		DestoryAvatarObj();

		avatarObj = _instance;

		showAvatar();

		AllWndInstance.Instance.UIServantViewWndInstance.CacheServantAvatar(heroStruct.PrefabName, avatarObj);
	}



	void _RoleBgBtnOnClick(GameObject go)
	{
		if (idleAnimation == "SpecialSkill20")
		{
			return;
		}

		if (!SpecialActionIsPlaying && animator != null)
		{
			StopCoroutine("PlayComboAnimation");
			StartCoroutine("PlayComboAnimation");
		}


	}

	void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
	{
		//法宝预览不能旋转
		if (idleAnimation == "SpecialSkill20")
		{
			return;
		}

		// Each drag event turns the model by a fixed 6 degrees about Y: positive for leftward
		// deltas, negative for rightward ones, whatever the drag's size. A zero x delta leaves the
		// model as it is.
		if (delta.x < 0)
		{ //向左划
			avatarObj.transform.Rotate(new Vector3(0, 6, 0));
		}
		else if (delta.x > 0)
		{//向右划 
			
			avatarObj.transform.Rotate(new Vector3(0, -6, 0));
		}
	}




	/// <summary>
	/// Plays Skill24, waits for that clip's length as reported by the character manager, then
	/// cross-fades to Show over 0.25 seconds. SpecialActionIsPlaying stays true for the whole wait,
	/// so backdrop taps are ignored until it ends.
	/// </summary>
	IEnumerator PlayComboAnimation()
	{
		SpecialActionIsPlaying = true;

		if (animator != null)
		{

			animator.Play("Skill24");

		}

		float length1 = cCharacterManager.GetAnimationLenght(heroStruct.PrefabName, "Skill24");
		yield return new WaitForSeconds(length1);

		if (animator != null)
		{
			animator.CrossFade("Show", 0.25f);
		}

		SpecialActionIsPlaying = false;
	}

	public void SetShow(bool bShow)
	{
		this.bShow = bShow;

		if (bShow)
			gameObject.SetActive(true);
		else
			gameObject.SetActive(false);

	}

	public void DisableTitle()
	{

	}

	public void DestoryAvatarObj()
	{
		if (avatarObj)
		{

			GameObject.Destroy(avatarObj);
			avatarObj = null;
		}

	}



}
