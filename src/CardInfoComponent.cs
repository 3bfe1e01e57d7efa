/*
 * Presents a reward card for one hero. SetData stores the reward and runs _Bind, which sets the
 * caption, loads or reuses the hero's model, lights the star row and starts a 0.3 second scale-in
 * of this panel. While the scale runs, _OnScaling resizes the model. When it ends, _EndShowModel
 * shows the OK button and the name, plays the hero's voice and, for a hero the player did not
 * already have, builds fate tips. Models are cached per prefab name in _models, and _player holds
 * the one on screen. Clicking the OK button or the name background runs the stored callback and
 * then goes back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardInfoComponent : BaseSubPanelComp
{
	private Animator animator;

	/// <summary>
	/// The reward being shown; its ItemTemplate serves as the hero id for every database lookup
	/// here.
	/// </summary>
	private RewardItemDataBase _data;

	private GameObject _infoObj;
	private GameObject _okBtn;
	private UILabel _textLabel;

	/// <summary>
	/// Models loaded so far, keyed by prefab name, so showing the same hero again reuses its object
	/// instead of loading another.
	/// </summary>
	private Dictionary<string, GameObject> _models = new Dictionary<string, GameObject> ();
	private GameObject _player;     // 玩家研究对象
	/// <summary>
	/// Optional callback run before going back when the card is closed.
	/// </summary>
	private UIDelegate.Dele _backDele;
	
	private GameObject _nameObj;
	private UIGrid _stars;

	public CardInfoComponent ()
	{
	}

	public override void AddReference ()
	{
		base.AddReference ();

        _infoObj = transform.Find ("AnchorCenter/Center/InfoRoot").gameObject;
        _okBtn = transform.Find ("AnchorCenter/Center/Rewards/Cover/Background").gameObject;
		_textLabel = transform.Find("AnchorCenter/Center/Rewards/Title/Caption").GetComponent<UILabel>();
        _nameObj = transform.Find("AnchorCenter/Center/Rewards/Name").gameObject;
        _stars = transform.Find("AnchorCenter/Center/Rewards/Stars/Grid").GetComponent<UIGrid>();

        // The OK button and the name plate, whose background also closes the card, stay hidden
        // until the scale-in ends in _EndShowModel, so the card cannot be closed mid-animation.
        _okBtn.SetActive(false);
        _nameObj.SetActive(false);
		transform.localPosition = new Vector3 (0f, 0f, -500f);
	}

	public override void AddEventListener ()
	{
		base.AddEventListener ();

		UIEventListener.Get( _okBtn ).onClick = _OkBtnOnClick;
        // The name plate's background closes the card the same way as the OK button.
        UIEventListener.Get(_nameObj.transform.Find("Background").gameObject).onClick = _OkBtnOnClick;
	}

	
	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}
	
	public override void Show ()
	{
		base.Show();
	}
	
	public override void Hide ()
	{
		base.Hide ();
	}

	/// <summary>
	/// Entry point for each new card. Every visual step runs at once through _Bind, so the
	/// references must already be set by AddReference.
	/// </summary>
	public void SetData(RewardItemDataBase kRewardCard)
	{
		_data = kRewardCard;
		_Bind ();
	}

	public void SetDele(UIDelegate.Dele backDele)
	{
		_backDele = backDele;
	}
	
	/// <summary>
	/// Order matters: _ChoseModel must set _player before _StartShowModel begins scaling, because
	/// _OnScaling writes to _player's scale.
	/// </summary>
	protected void _Bind()
	{
		string name = _GetHeroName ();

		// 绑定文本
        _TextLabel();

		// 模型选择
		_ChoseModel (name);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[1], 150, 1.0f);

        // 星星
        _SetHeroStar();

		// 展示模型
		_StartShowModel ();
	}

    private void _SetHeroStar()
    {
        HeroStruct heroData = ViSealedDB<HeroStruct>.GetData(_GetHeroID());
        // Only stars below StarValue are switched on; the rest are switched off, and values
        // above 5 are capped by the loop.
        for (int i = 0; i < 5; i++)
        {
            _stars.transform.Find("Star" + i).gameObject.SetActive(i < heroData.StarValue);
        }
        _stars.repositionNow = true;
        _stars.Reposition();
    }
	
	/// <summary>
	/// Runs the caller's callback first, then asks the parent controller to go back; with no
	/// callback set, only the back step happens.
	/// </summary>
	protected void _OkBtnOnClick(GameObject go)
	{
		if (null != _backDele)
		{
			_backDele();
		}

		_GetController ().GetParent ().Back ();
	}

	
	/// <summary>
	/// Scales this panel from zero to full size over 0.3 seconds, and the same tween drives the
	/// model's scale through OnScaleIng.
	/// </summary>
	private void _StartShowModel()
	{
        UIScaleItemN3 command = UIScaleItemN3.Get(this.gameObject);
		command.OnScaleIng = _OnScaling;
		command.OnScaleEnd = _EndShowModel;
		command.StartScale( Vector3.zero, Vector3.one, 0.3f, 0f );
	}

	/// <summary>
	/// For a hero the player already owns, text 362 is formatted with the chip count from the
	/// servant window; otherwise plain text 247 is used.
	/// </summary>
	private void _TextLabel()
	{
		if( _data.bHeroExist ) {
			_textLabel.text = string.Format( _GetTextName(362), AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(_data.ItemTemplate, 0) );
		} else {
			_textLabel.text = _GetTextName( 247 );
		}
	}
	
	private void _EndShowModel()
	{
		// Pins the model to its full scale of 200 before revealing the close controls and the
		// name.
		_OnScaling( 1.0f );
		_ShowOKBtn ();

        // 名字
        _nameObj.SetActive(true);
        int heroId = _GetHeroID();
        HeroStruct heroData = ViSealedDB<HeroStruct>.GetData(heroId);
        _nameObj.transform.Find("Caption").GetComponent<UILabel>().text = heroData.Name;
        SoundManager.Instance.PlayEffectSoundUniqueMode(heroData.ShowVoice, 150, 1.0f, true);
        
        //fate tips
        if (!_data.bHeroExist)
        {
            int kServantId = _GetHeroID();
            string fateTip = string.Empty;

            // Walks every servant the player owns and each fate node of that servant's fate.
            foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> kNode in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
            {
                HeroStruct kServant = ViSealedDB<HeroStruct>.Data(kNode.Property.TemplateID.Value);
                FateStruct fateStruct = ViSealedDB<FateStruct>.Data(kServant.FateID.Value);
                for (int index = 0; index < fateStruct.HeroFateNodeList.Length; index++)
                {
                    bool condition = true;
                    bool hasNewServant = false;
                    FateStruct.HeroFateNode tmpFateNode = fateStruct.HeroFateNodeList[index];
                    for (int nodeIndex = 0; nodeIndex < tmpFateNode.FateHeroList.Length; nodeIndex++)
                    {
                        int servantId = tmpFateNode.FateHeroList[nodeIndex];
                        // Ids of zero or less are skipped and do not count against the node.
                        if (servantId <= 0) continue;

                        if (servantId == kServantId)
                            hasNewServant = true;

                        // The node fails as soon as any listed hero is not owned. The new hero is
                        // checked too, so this relies on the player's list already containing it.
                        ReceiveDataServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantId);
                        if (null == servant)
                        {
                            condition = false;
                            break;
                        }
                    }
                    // Example: node heroes [5, 7, 0], new hero 7, player owns 5 and 7. The 0 is
                    // skipped, 7 sets hasNewServant, and both lookups succeed, so a line is added.
                    // If 5 were not owned, the node would be dropped.
                    if (condition && hasNewServant)
                    {
                        if (fateTip != string.Empty)
                            fateTip += "\n";
                        // Lines are joined with newlines. A node shared by several owned servants
                        // gives one line per servant, each using that servant's name.
                        fateTip += string.Format(ViSealedDB<UITextStruct>.Data(1550).Name, kServant.Name, tmpFateNode.FateName);
                    }
                }
            }

            // The tip window opens only if at least one node matched.
            if (fateTip.Length > 0)
            {
                AllWndInstance.Instance.FateTipWnd.ShowRole(fateTip, kServantId);
            }
        }
	}
	
	/// <summary>
	/// value runs from 0 to 1 on a base of 200, so at 0.5 the model's scale is 100.
	/// </summary>
	private void _OnScaling( float value )
	{
		_player.transform.localScale = Vector3.one * 200.0f * value;
	}

	private void _ShowOKBtn()
	{
		_okBtn.SetActive( true );
	}

	private int _GetHeroID()
	{
		return _data.ItemTemplate;
	}

	private string _GetHeroName()
	{
		// The prefab name, not the display name, is what selects and caches the model.
		return ViSealedDB<HeroStruct>.GetData( _GetHeroID() ).PrefabName;
	}

	/// <summary>
	// 选择模型(使用单个的模型)
	/// </summary>
	private void _ChoseModel( string name )
	{
		// Hides the previous card's model so only the current one stays visible.
		if (_player != null)
			_player.SetActive(false);
		if (!_models.ContainsKey (name)) {
			_player = ResourceModule.LoadGameObject (name, ResType.T_NPC);
			_models.Add (name, _player);
		}
		else {
			_player = _models[name];
		}

		// Each use re-parents and resets the model, so a cached object comes back in the same pose
		// under the info root.
		_player.transform.parent = _infoObj.transform;
		_player.transform.localPosition = new Vector3(-8, -165f, -250f);
        _player.transform.localRotation = Quaternion.Euler(2.5f, -180f, 0);
		_player.transform.localScale = Vector3.one * 200.0f;

		_player.gameObject.SetActive(true);
		// Gives the model and all its children the info root's layer.
		UnityAssisstant.SeLayerRecursively(_player, _infoObj.layer);
		
		animator = _player.GetComponent<Animator> ();
		// AlwaysAnimate keeps the animation running even when the renderer is judged off-screen.
		animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;

		StartCoroutine(PlayComboAnimation(name));
	}

	/// <summary>
	/// Plays Skill24, waits for its length as reported by cCharacterManager, then blends into Show
	/// over 0.25 seconds.
	/// </summary>
	private IEnumerator PlayComboAnimation( string PrefabName )
	{
		if(animator != null)
		{
			animator.Play("Skill24");
		}

		//得到当前动作的长度
		float skillLength = cCharacterManager.GetAnimationLenght(PrefabName, "Skill24");

		//等待当前动作结束
		yield return new WaitForSeconds(skillLength);

		//播放结束动作
		if(animator != null)
		{
			animator.CrossFade("Show", 0.25f);
		}

		yield return null;
	}
}
