/*
 * Drives the character creation screen: a name input with random-name and create buttons, four
 * occupation buttons, and a 3D model of the chosen occupation. Occupation clicks go through
 * SetOccDestription, which accepts only occupation 2. The other three hide the model and show a
 * notice whose callback shows it again. _ChoseModel loads or reuses a cached model, hides the
 * rest, and plays Demonstrate before returning to Idle. Clicks on the model are reported through
 * ModelMouseClick and play a random showcase clip, and SpecialActionIsPlaying blocks a new clip
 * while one runs. Create sends the typed name and _jobID to the account.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreatePlayerComp : BaseSubPanelComp
{
    UIInput _roleNameInput;
    GameObject _randomBtn;
    GameObject _createRoleBtn;
    GameObject _btnZhanShi;
    GameObject _btnFaShi;
    GameObject _btnWuZhe;
    GameObject _btnPaoShou;
    GameObject _returnBtn;
    GameObject _player; //玩家研究对象
    GameObject _center;
    UILabel _OccupationLab;
    UILabel _DescriptionLab;
    UISprite _OccupationIcon;
    GameObject _effect1;
    GameObject _effect2;
    /// <summary>
    /// Occupation currently selected. It starts at 0, so the first SetOccDestription call is never
    /// skipped as a repeat.
    /// </summary>
    int _jobID;
    bool _canClick;
    /// <summary>
    /// True while a showcase clip plays; PlayIdle clears it after the clip's length.
    /// </summary>
    bool SpecialActionIsPlaying;

    private List<GameObject> _btnList = new List<GameObject>();
    /// <summary>
    /// Occupation buttons in the order of occupations 1 to 4, used to move the selection marks.
    /// </summary>
    private GameObject[] _selectedBtns = new GameObject[4];
    /// <summary>
    /// Loaded models keyed by prefab name.
    /// </summary>
    private Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();


    public CreatePlayerComp()
    {
    }

    public override void Show()
    {
        base.Show();
        SetRandName();
    }

    public override void Hide()
    {
        base.Hide();
    }


    public override void AddReference()
    {
        base.AddReference();
        _roleNameInput = transform.FindChild("AnchorBottom/InputNameContainer").GetComponent<UIInput>();
        _randomBtn = transform.FindChild("AnchorBottom/BtnRandom").gameObject;
        _createRoleBtn = transform.FindChild("AnchorBottom/BtnOk").gameObject;
        _btnZhanShi = transform.FindChild("AnchorRight/BtnZhanShi").gameObject;
        _btnFaShi = transform.FindChild("AnchorRight/BtnFaShi").gameObject;
        _btnWuZhe = transform.FindChild("AnchorRight/BtnWuZhe").gameObject;
        _btnPaoShou = transform.FindChild("AnchorRight/BtnPaoShou").gameObject;
        _returnBtn = transform.FindChild("AnchorBottomRight/Return").gameObject;
        _OccupationLab = transform.FindChild("AnchorLeft/OccDescription/Occupation").GetComponent<UILabel>();
        _DescriptionLab = transform.FindChild("AnchorLeft/OccDescription/Description").GetComponent<UILabel>();
        _OccupationIcon = transform.FindChild("AnchorLeft/OccDescription/OccMark").GetComponent<UISprite>();
        _center = transform.Find("AnchorCenter").gameObject;
        _effect1 = transform.Find("AnchorCenter/Effect/Effect_CC_Warrior").gameObject;
        _effect2 = transform.Find("AnchorCenter/Effect/Effect_CC_Magician").gameObject;
        _selectedBtns[0] = _btnZhanShi;
        _selectedBtns[1] = _btnFaShi;
        _selectedBtns[2] = _btnWuZhe;
        _selectedBtns[3] = _btnPaoShou;

        // Both effects start hidden, and _ShowEffect turns on one of them per occupation.
        _effect1.SetActive(false);
        _effect2.SetActive(false);
        // Requests a random name; the input is filled later by SetRandName from the window's
        // accountName.
        _RandomName();
        // Selecting occupation 2 here also loads the first model and sets _player. The branches
        // for occupations 1, 3 and 4 call _player.SetActive and depend on this having run.
        SetOccDestription(2, _btnFaShi);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_randomBtn).onClick = _RandomHandle;
        UIEventListener.Get(_createRoleBtn).onClick = _CreateHandle;
        UIEventListener.Get(_btnZhanShi).onClick = _BtnZhanShiOnClick;
        UIEventListener.Get(_btnFaShi).onClick = _BtnFaShiOnClick;
        UIEventListener.Get(_btnWuZhe).onClick = _BtnWuZheOnClick;
        UIEventListener.Get(_btnPaoShou).onClick = _BtnPaoShouOnClick;
        UIEventListener.Get(_returnBtn).onClick = _BtnReturnOnClick;
    }

    private void _RandomName()
    {
        // Always asks with sex 1.
        byte sex = 1;
        AccountCellInvoker.RandomName(Account.Instance, sex);
    }

    private void _RandomHandle(GameObject go)
    {
        _RandomName();
        SoundManager.Instance.PlayButtonClickSound();
    }

    private void _CreateHandle(GameObject go)
    {
        // Sends whatever is in the input together with the selected occupation; neither is checked
        // here.
        Account.Instance.CreateRole(_roleNameInput.value, _jobID);
        SoundManager.Instance.PlayButtonClickSound();
    }

    private void _BtnZhanShiOnClick(GameObject go)
    {
        SetOccDestription(1, go);      
    }

    private void _BtnFaShiOnClick(GameObject go)
    {
        SetOccDestription(2, go);
    }
    private void _BtnWuZheOnClick(GameObject go)
    {
        SetOccDestription(3, go);
    }
    private void _BtnPaoShouOnClick(GameObject go)
    {
        SetOccDestription(4, go);
    }

    private void _BtnReturnOnClick(GameObject go)
    {
        // Only plays the click sound.
        SoundManager.Instance.PlayButtonClickSound();
    }



    /// <summary>
    /// Only occupations 1 and 2 switch effects; any other value leaves the current effect state as
    /// it is.
    /// </summary>
    private void _ShowEffect(int occ)
    {
        switch (occ)
        {
            case 1:
                _effect1.SetActive(true);
                _effect2.SetActive(false);
                break;
            case 2:
                _effect1.SetActive(false);
                _effect2.SetActive(true);
                break;
            default:
                break;
        }
    }

    private void SetOccDestription(int occ, GameObject go)
    {
        // The click sound plays even when the choice is a repeat that is then ignored.
        SoundManager.Instance.PlayButtonClickSound();

        if (_jobID == occ)
        {
            return;
        }

        string name = string.Empty;
        string dest = string.Empty;
        switch (occ)
        {
            // Occupation 2 reads its name from occupation entry 2 and its text from entry 100060,
            // and it shows the model from player config 10000004.
            case 2:
                name = ViSealedDB<OccupationStruct>.Data(2).Name.ToString();
                dest = ViSealedDB<UITextStruct>.Data(100060).Name;
                _ChoseModel(ViSealedDB<PlayerConfigStruct>.Data(10000004).prefabName, ViSealedDB<ResourceStruct>.Data(5).prefabName);
                break;
            case 1:
            case 3:
            case 4:
                {
                    // Occupations 1, 3 and 4 return early without changing _jobID, the labels or
                    // the marks. The model is hidden behind the notice, and the notice's callback
                    // shows it again.
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    _player.SetActive(false);

                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100070).Name, delegate
                    {
                        _player.SetActive(true);
                    }
                    );
                }
                return;
            // Any other value falls through with empty texts and an empty icon, and it still
            // becomes _jobID.
            default:
                break;
        }
        _ShowEffect(occ);

        _OccupationLab.text = name;
        _DescriptionLab.text = dest;

        // Only the clicked button keeps its selected mark and background.
        foreach (GameObject gameObject in _selectedBtns)
        {
            gameObject.transform.Find("markSelected").gameObject.SetActive(gameObject.Equals(go));
            gameObject.transform.Find("BackSelected").gameObject.SetActive(gameObject.Equals(go));
        }

        _OccupationIcon.spriteName = _GetIcon(occ);
        _jobID = occ;
    }

    // 获得职业图示
    private string _GetIcon( int occ )
    {
        // Sprite names for occupations 1 to 4; any other value gives an empty name.
        switch( occ ) {
            case 1:
                return "ZhanShi";
            case 2:
                return "FaShi";
            case 3:
                return "WuZhe";
            case 4:
                return "PaoShou";
            default:
                break;
        }
        return string.Empty;
    }

    /// <summary>
    // 选择模型(使用单个的模型)
    /// </summary>
    private void _ChoseModel(string name, string weapon)
    {
        // Reset first so the Demonstrate clip below always starts, even if a click clip was still
        // playing.
        SpecialActionIsPlaying = false;
        if (!_models.ContainsKey(name))
        {
            _player = ResourceModule.LoadGameObject(name, ResType.T_NPC);
            _models.Add(name, _player);
        }
        // Every cached model other than the requested one is hidden.
        foreach (var rem in _models)
        {
            if (null != rem.Key && rem.Key.Equals(name))
                continue;
            rem.Value.SetActive(false);
        }
        _player = _models[name];
        _player.transform.parent = _center.transform;
        _player.transform.localPosition = new Vector3(-8, -165f, -250f);
        _player.transform.localRotation = Quaternion.Euler(2.5f, -180f, 0);
        _player.transform.localScale = Vector3.one * 200.0f;
        
        _player.gameObject.SetActive(true);
        UnityAssisstant.SeLayerRecursively(_player, _center.layer);

        // Adds the click relay once per model and rebinds it on each selection, so clicks report
        // this model's name.
        ModelMouseClick comp = _player.GetComponent<ModelMouseClick>();
        if (comp == null)
            comp = _player.AddComponent<ModelMouseClick>();
        comp.ModelName = name;
        comp._ClickModel = _ClickSelectedModel;
        comp.HidePcikAgent();

        Animator animator = _player.GetComponent<Animator>();
        if (!SpecialActionIsPlaying && animator != null)
        {
            animator.Play("Demonstrate");
            float length1 = cCharacterManager.GetAnimationLenght(name, "Demonstrate");
            // PlayIdle switches to Idle after the clip's length and clears the flag.
            StartCoroutine(PlayIdle(animator, length1));
            SpecialActionIsPlaying = true;
        }
    }

    /// <summary>
    /// Waits animLength seconds, then plays Idle and lets the next showcase click through.
    /// </summary>
    private IEnumerator PlayIdle(Animator anim, float animLength)
    {
        yield return new WaitForSeconds(animLength);
        anim.Play("Idle");
        SpecialActionIsPlaying = false;
    }

    private void _ClickSelectedModel(string modelName)
    {
        Animator animator = _player.GetComponent<Animator>();
        // Random.Range with ints excludes the upper bound, so the value is 0 to 98: 50 of the 99
        // values give Demonstrate and 49 give ArderIdle.
        int _randomed = Random.Range(0, 99);
        string actionName = string.Empty;
        if (_randomed < 50)
            actionName = "Demonstrate";
        else
            actionName = "ArderIdle";

        // Clicks that arrive while a clip is running are ignored.
        if (!SpecialActionIsPlaying && animator != null)
        {
            animator.Play(actionName);
            float length1 = cCharacterManager.GetAnimationLenght(modelName, actionName);
            StartCoroutine(PlayIdle(animator, length1));
            SpecialActionIsPlaying = true;
        }
    }

    public void SetRandName()
    {
        // Copies the name stored on the character window. It is called on Show, and by the window
        // when a new name arrives while it is open.
        _roleNameInput.value = AllWndInstance.Instance.CreateCharacterWndInstance.accountName;
    }
}

/// <summary>
/// Relay placed on each creation model. It forwards clicks to _ClickModel with the model's name and
/// hides the pick agents listed in CharacterConfigDataDesc.
/// </summary>
public class ModelMouseClick : MonoBehaviour
{
    public delegate void MouseClickModel(string modelName);
    Animator _anim;

    public MouseClickModel _ClickModel;

    string _modelName = null;
    public string ModelName
    {
        get { return _modelName; }
        set { _modelName = value; }
    }

    GameObject _pickAgent;

    public void HidePcikAgent()
    {
        if (_pickAgent != null)
            _pickAgent.SetActive(false);
    }

    void Awake()
    {
        _CheckPickAgent();
    }

    /// <summary>
    /// Hides every pick agent of the model's config; models without a config are left alone.
    /// </summary>
    void _CheckPickAgent()
    {
        CharacterConfigDataDesc kconfig = transform.GetComponent<CharacterConfigDataDesc>();
        if (kconfig == null)
            return;

        for (int i = 0; i < kconfig.PickAgents.Length; ++i)
        {
            kconfig.PickAgents[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// NGUI sends OnClick to the clicked object; with no handler bound, the click is dropped.
    /// </summary>
    void OnClick()
    {
        if (_ClickModel != null)
            _ClickModel(_modelName);
    }
} 
