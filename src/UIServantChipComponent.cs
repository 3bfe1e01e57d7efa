/// <summary>
/// Drives a servant chip panel. init caches the slider, its label and the buttons and wires their
/// clicks. SetData then resolves the servant's property record and hero table row, and refreshes
/// the view. The star-up click checks eligibility through the servant window, ignores repeat clicks
/// while an earlier request is still waiting, records the current fight power and sends the
/// level-up request. init must run before any other member, since every handler reads the fields it
/// fills.
/// </summary>
public class UIServantChipComponent : UnityEngine.MonoBehaviour
	{
		private UISlider Slider;
		private UILabel SliderLabel;
		private UnityEngine.GameObject AddBtn;
		private UnityEngine.GameObject StarUpBtn;
		private HeroStruct heroStruct;
		private ViewController viewController;
		private ReceiveDataServantInPlayerProperty ServantProperty;
		private int oldFightPower = 0;
		private bool isMaxStarLevel = false;
		private WaitingServerResponseComponent waitingServerResponseComponent;

		public void init ()
		{
			Slider = transform.Find ("Slider").GetComponent<UISlider> ();
			SliderLabel = transform.Find ("Slider/SliderLabel").GetComponent<UILabel> ();
			AddBtn = transform.Find ("AddBtn").gameObject;
			AddBtn.SetActive (false);
			// StarUpBtn is optional in the prefab; when it is absent the field stays null, which
			// SetStarPointState checks before touching it.
			if (transform.Find ("StarUpBtn") != null) {
				StarUpBtn = transform.Find ("StarUpBtn").gameObject;
				StarUpBtn.SetActive (false);
				UIEventListener.Get (StarUpBtn).onClick = _OnStarUpBtnClick;
			}
			UIEventListener.Get (AddBtn).onClick = AddBtnOnClick;
		}

		public void SetData (ulong servantId, ViewController controller)
		{
			viewController = controller;
		
			// The servant id is first mapped to its template id, and the record is then looked up
			// by that template, so ServantProperty is the per-template entry.
			ServantProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId ((int)LocalPlayerControler.Instance.GetServantProperty (servantId).TemplateID);
			heroStruct = ViSealedDB<HeroStruct>.Data (ServantProperty.TemplateID.Value);
			initView ();
		}

		public void SetData (int servantTemplateID, int star, ViewController controller)
		{
			viewController = controller;
			heroStruct = ViSealedDB<HeroStruct>.Data (servantTemplateID);
			ServantProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId (servantTemplateID);
			initView ();
		}

		private void initView ()
		{
		}

		public void updateLabelView (string str)
		{
			SliderLabel.text = str;
		}

		private void AddBtnOnClick (UnityEngine.GameObject go)
		{
		}

		private void _OnStarUpBtnClick (UnityEngine.GameObject go)
		{
			// A negative result from ServantStarUpEnable means star-up is not allowed, and nothing
			// is sent.
			if (AllWndInstance.Instance.UIServantWndInstance.ServantStarUpEnable (ServantProperty, true) < 0) {
				return;
			}

			// isCmp false means the earlier request has not completed, so a second click is
			// ignored until it does.
			if (waitingServerResponseComponent != null && !waitingServerResponseComponent.isCmp) {
				return;
			}

			// The waiting component is added once and reused; SetData(2f) restarts it for each new
			// request.
			if (waitingServerResponseComponent == null) {
				waitingServerResponseComponent = gameObject.AddComponent<WaitingServerResponseComponent> ();
			}
			waitingServerResponseComponent.SetData (2f);

			// Fight power is read before the request is sent, so it holds the value from before
			// the star-up.
			oldFightPower = LocalPlayerControler.Instance.GetServantProperty (ServantProperty.ID.Value).FightPower;
			SoundManager.Instance.PlayUISound (CommonResourceName.UISoundNames [(int)eSoundNameUI.Hero_Advanced], 150, 1f);
			PlayerCellInvoker.LevelUpServantStar (Player.LocalPlayer, ServantProperty.TemplateID.Value);
		}

		public void OnStarUpdateCallBack (ReceiveDataServantInPlayerProperty value)
		{
			initView ();
		}

		public void SetStarPointState ()
		{
			// The tip point is updated only while the star-up button exists and is active.
			if (StarUpBtn != null && StarUpBtn.activeSelf) {
				var tipPoint = StarUpBtn.transform.Find ("TipPoint").gameObject;
				tipPoint.SetActive (LocalPlayerControler.Instance.IsChipEnoughForStarUP (ServantProperty.ID.Value, false));
			}
		}
	}
