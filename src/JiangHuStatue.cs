/*
 * Shows a statue of a hero model under this transform with a name head bar above it.
 * UpdateWulinMaster picks the hero template from the message, falling back to DefaultTemplateID,
 * and updates the displayed name; LoadAvatar then starts an asynchronous prefab load, cancelling
 * any pending one. OnAsynLoadCompleted swaps in the loaded object, which ShowAvatarStatue places,
 * scales, strips of shadows and freezes, and CheckRoleHead rebuilds the head bar each time.
 */
using System;
using NetProto;
using UnityEngine;

public class JiangHuStatue : MonoBehaviour
{
	public static JiangHuStatue Instance = null;

	[Header("默认的侠客ID（没有武林盟主的情况）"), Range(1001f, 1030f)]
	public int DefaultTemplateID = 1002;

	private GameObject avatarObj;

	[Header("名字颜色")]
	public Color nameColor = Color.white;

	[Header("名字大小")]
	public int nameFontSize = 64;

	private RoleHeadBar mRoleHeadbar;

	/// <summary>
	/// Starts as the name of hero 1002 and is replaced only by a non-empty name from a message.
	/// </summary>
	private string playerName = ViSealedDB<HeroStruct>.Data(1002).Name;

	private HeroStruct heroStruct;

	private uint asynLoadAvatarID;

	/// <summary>
	/// Looks the component up again on each access and is null while no avatar exists.
	/// </summary>
	private StatueEffect statueEffect
	{
		get
		{
			return this.avatarObj ? this.avatarObj.GetComponent<StatueEffect>() : null;
		}
	}

	private void Awake()
	{
		JiangHuStatue.Instance = this;
	}

	public void UpdateWulinMaster(WulinMasterMessage msg)
	{
		// A ServantID of zero falls back to DefaultTemplateID.
		uint templateId = (msg.ServantID <= 0U) ? (uint)this.DefaultTemplateID : msg.ServantID;
		if (!string.IsNullOrEmpty(msg.PlayerName))
		{
			this.playerName = msg.PlayerName;
		}
		this.LoadAvatar(templateId);
	}

	/// <summary>
	/// Scale is StatueSize times 0.01 times the hero's Scale, so a StatueSize of 150 with Scale 1
	/// gives 1.5.
	/// </summary>
	public void ResetNameHeightAndSize()
	{
		if (this.avatarObj && this.statueEffect)
		{
			this.avatarObj.transform.localScale = Vector3.one * this.statueEffect.StatueSize * 0.01f * heroStruct.Scale;
		}
		if (this.mRoleHeadbar && this.statueEffect)
		{
			this.mRoleHeadbar.NameHeight = this.statueEffect.nameHeight;
		}
	}

	private void LoadAvatar(uint templateID)
	{
		// When the same template is already shown, only the head bar is rebuilt so a new name
		// still appears.
		if (this.heroStruct != null && this.heroStruct.ID == (long)((ulong)templateID) && this.avatarObj)
		{
			this.CheckRoleHead();
			return;
		}
		this.heroStruct = ViSealedDB<HeroStruct>.Data(templateID);
		if (this.heroStruct == null)
		{
			return;
		}
		this.DestroyAvatarObj();
		if (this.asynLoadAvatarID > 0U)
		{
			ResourceModule.CancleAsynLoad(this.asynLoadAvatarID);
		}
		this.asynLoadAvatarID = ResourceModule.AsynLoadGameObject(this.heroStruct.PrefabName, ResType.T_NPC, new AsynLoadUnit.AsynCompleted(this.OnAsynLoadCompleted));
	}

	/// <summary>
	/// Clearing the pending ID first stops OnDestroy and later loads from cancelling a finished
	/// request.
	/// </summary>
	private void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
	{
		this.asynLoadAvatarID = 0U;
		this.DestroyAvatarObj();
		this.avatarObj = _instance;
		this.ShowAvatarStatue();
	}

	private void ShowAvatarStatue()
	{
		if (this.avatarObj)
		{
			this.avatarObj.SetActive(true);
			this.avatarObj.transform.parent = base.transform;
			this.avatarObj.transform.localPosition = Vector3.zero;
			this.avatarObj.transform.localRotation = Quaternion.identity;
			if (this.statueEffect)
			{
				this.avatarObj.transform.localScale = Vector3.one * this.statueEffect.StatueSize * 0.01f * heroStruct.Scale;
			}
			foreach (SkinnedMeshRenderer skinnedMeshRenderer in this.avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>())
			{
				skinnedMeshRenderer.castShadows = false;
				skinnedMeshRenderer.receiveShadows = false;
			}
			if (this.statueEffect)
			{
				this.statueEffect.ToggleStatue(true);
			}
			Animator animator = this.avatarObj.GetComponent<Animator>();
			if (animator)
			{
				// Speed 0 stops the Show state from advancing, keeping the statue posed.
				animator.Play("Show");
				animator.speed = 0f;
			}
			this.CheckRoleHead();
		}
	}

	private void CheckRoleHead()
	{
		if (!this.avatarObj)
		{
			return;
		}
		// Uses the first title whose TitleType equals 9, or title 0 when none exists.
		TitleStruct titleStruct = ViSealedDB<TitleStruct>.Datas.Find((TitleStruct s) => s.TitleType.Value == 9);
		uint titleId = (titleStruct != null) ? ((uint)titleStruct.ID) : 0U;
		if (this.mRoleHeadbar)
		{
			this.mRoleHeadbar.DestroyHead();
		}
		this.mRoleHeadbar = this.avatarObj.AddComponent<RoleHeadBar>();
		if (this.statueEffect)
		{
			this.mRoleHeadbar.NameHeight = this.statueEffect.nameHeight;
		}
		GameObject headObject = AllWndInstance.Instance.RoleHeadWndInstance.CreateHead(0UL, this.playerName, this.nameColor, this.nameFontSize, (int)titleId, 0);
		this.mRoleHeadbar.SetBindUIGameObject(headObject);
	}

	private void OnDestroy()
	{
		ResourceModule.CancleAsynLoad(this.asynLoadAvatarID);
		this.asynLoadAvatarID = 0U;
		this.DestroyAvatarObj();
		JiangHuStatue.Instance = null;
	}

	/// <summary>
	/// The head bar is destroyed before the avatar it was added to.
	/// </summary>
	private void DestroyAvatarObj()
	{
		if (this.mRoleHeadbar)
		{
			this.mRoleHeadbar.DestroyHead();
		}
		this.mRoleHeadbar = null;
		UnityEngine.Object.Destroy(this.avatarObj);
		this.avatarObj = null;
	}
}
