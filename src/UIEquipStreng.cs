/*
 * The strengthen panel: left and right equipment displays, three material cells, cost labels and
 * an enhance button. Awake caches widgets, clones the three material cells and clears everything
 * through _Init. An enhance click passes checks on level cap, material counts and coin. It then
 * plays the enhance effect, waits one second, scales in the success banner, and on scale end shows
 * the burst effect and sound, clearing the effects 0.5 seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEquipStreng : MonoBehaviour
{
    UISprite _leftEquipIcon,_leftQuality;
    UILabel _leftEquipLv, _leftEquipTitle,_leftEquipName, _leftEquipAttr;
    UISprite _rightEquipIcon,_rightQuality;
    UILabel _rightEquipLv, _rightEquipTitle,_rightEquipName, _rightEquipAttr;

    UILabel _strengNeedMoney, _strengNeedValue;

    GameObject _matItem;
    GameObject _enhanceBtn, _noEquipTip;
    GameObject _enhanceEffect, _brokenEffect, _enhanceSucceed;
    GameObject _leftPurpleEffect, _leftYellowEffect, _rightPurpleEffect, _rightYellowEffect;
    ReceiveDataItemProperty _info;
    int _needJnbi;
    /// <summary>
    /// Held counts and needed counts for the three materials; _OnBtnEnhance compares each pair.
    /// </summary>
    int _item1Cnt, _item2Cnt, _item3Cnt;        
    int _item1NeedCnt, _item2NeedCnt, _item3NeedCnt;
    int _curEnhanceLv, _maxEnhanceLv;
    List<GameObject> mats = new List<GameObject>();

    /// <summary>
    /// Maps a material cell to its material data; only cells with an entry open the material popup
    /// when clicked.
    /// </summary>
    Dictionary<GameObject, StrengMat> _materials = new Dictionary<GameObject, StrengMat>();

    public ReceiveDataItemProperty EqInfo
    {
        get { return _info; }
        set { _info = value; }
    }

    public bool IsActive
    {
        get { return gameObject.activeSelf; }
        set
        {
            gameObject.SetActive(value);
        }
    }

    void Awake()
    {
        _matItem = transform.Find("MateriaItem").gameObject;
        _leftEquipIcon = transform.Find("LeftEquipShow/Icon").GetComponent<UISprite>();
        _leftQuality = transform.Find("LeftEquipShow/QualityBg").GetComponent<UISprite>();
        _leftEquipLv = transform.Find("LeftEquipShow/StrengLv").GetComponent<UILabel>();
        _leftEquipTitle = transform.Find("LeftEquipShow/LabName").GetComponent<UILabel>();
        _leftEquipName = transform.Find("LeftEquipShow/EquipName").GetComponent<UILabel>();
        _leftEquipAttr = transform.Find("LeftEquipShow/Attr").GetComponent<UILabel>();
        _rightEquipIcon = transform.Find("RightEquipShow/Icon").GetComponent<UISprite>();
        _rightQuality = transform.Find("RightEquipShow/QualityBg").GetComponent<UISprite>();
        _rightEquipLv = transform.Find("RightEquipShow/StrengLv").GetComponent<UILabel>();
        _rightEquipTitle = transform.Find("RightEquipShow/LabName").GetComponent<UILabel>();
        _rightEquipName = transform.Find("RightEquipShow/EquipName").GetComponent<UILabel>();
        _rightEquipAttr = transform.Find("RightEquipShow/Attr").GetComponent<UILabel>();

        _strengNeedMoney = transform.Find("BackBg/StrengNeedMoney").GetComponent<UILabel>();
        _strengNeedValue = transform.Find("BackBg/StrengNeedValue").GetComponent<UILabel>();

        _enhanceBtn = transform.Find("StrengBtn").gameObject;

        _noEquipTip = transform.Find("NoEquip").gameObject;
        _enhanceEffect = transform.Find("EnhanceEffect").gameObject;
        _brokenEffect = transform.Find("BurstParticles").gameObject;
        _enhanceSucceed = transform.Find("EnhanceSucced").gameObject;
        _leftPurpleEffect = transform.Find("LeftEquipShow/Effect_RareQuality_Purple").gameObject;
        _leftYellowEffect = transform.Find("LeftEquipShow/Effect_RareQuality_Yellow").gameObject;
        _rightPurpleEffect = transform.Find("RightEquipShow/Effect_RareQuality_Purple").gameObject;
        _rightYellowEffect = transform.Find("RightEquipShow/Effect_RareQuality_Yellow").gameObject;
        // Cell x positions are -105 + i * 105, which gives -105, 0 and 105.
        for (var i = 0; i < 3; i++)
        {
            var mat = NGUITools.AddChild(gameObject, _matItem);
            mat.SetActive(true);
            mat.transform.localScale = Vector3.one;
            mat.transform.localPosition = new Vector3(-105 + i * 105, 0, 0);
            mats.Add(mat);
        }

        UIEventListener.Get(_enhanceBtn).onClick = _OnBtnEnhance;

        // Runs after the clones exist, so their labels are cleared too.
        _Init();
    }
    public void SetData(ReceiveDataItemProperty info,bool isFirst)
    {
    } 
    
    void _Init()
    {
        _leftEquipLv.text = string.Empty;
        _leftEquipTitle.text = string.Empty;
        _leftEquipName.text = string.Empty;
        _leftEquipAttr.text = string.Empty;
        _rightEquipLv.text = string.Empty;
        _rightEquipTitle.text = string.Empty;
        _rightEquipName.text = string.Empty;
        _rightEquipAttr.text = string.Empty;

        _noEquipTip.SetActive(true);
        _enhanceEffect.SetActive(false);
        _brokenEffect.SetActive(false);
        _enhanceSucceed.SetActive(false);

        _leftPurpleEffect.SetActive(false);
        _leftYellowEffect.SetActive(false);
        _rightPurpleEffect.SetActive(false);
        _rightYellowEffect.SetActive(false);
        _leftEquipIcon.gameObject.SetActive(false);
        _rightEquipIcon.gameObject.SetActive(false);
        // The template is hidden here; the clones were made active in Awake and stay visible.
        _matItem.SetActive(false);

        foreach (var label in mats)
        {
            label.transform.Find("Label").GetComponent<UILabel>().text = string.Empty;
            label.transform.Find("NeedCnt").GetComponent<UILabel>().text = string.Empty;
        }
    }

    void _StartEffect()
    {
        // Turning the effect off and then on restarts it even if it is still active.
        _enhanceEffect.SetActive(false);
        _enhanceEffect.SetActive(true);
    }

    void _HideEffect()
    {
        _enhanceSucceed.SetActive(false);
        _enhanceEffect.SetActive(false);
        _brokenEffect.SetActive(false);
    }

    void _StartObjScale(GameObject obj, float time)
    {
        obj.SetActive(true);
        // Scale is reset to zero before the scale component runs.
        obj.transform.localScale = Vector3.zero;
        obj.SetActive(true);
        var scaleItem = obj.GetComponent<UIScaleItemBase>();
        // The scale component is added only once and reused on later enhances.
        if (scaleItem == null)
        {
            scaleItem = obj.AddComponent<UIScaleItemBase>();
        }
        scaleItem.StartScale(3, 1, time);
        scaleItem.OnScaleEnd = () =>
        {
            _brokenEffect.SetActive(true);
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[37], 150);
            // Invoke calls by method name, so renaming _HideEffect breaks this call.
            Invoke("_HideEffect", 0.5f);
        };
    }

    int _GetSlotCnt(int matId)
    {
        var cnt = 0;
        // Returns the stack count of the last matching entry rather than a sum, and 0 when no item
        // matches.
        foreach (var info in Player.LocalPlayer.Property.ItemPropertyList.Array)
        {
            if ((int)info.Property.TemplateID == matId)
            {
                cnt = (int)info.Property.StackCount;
            }
        }
        return cnt;
    }

    void _OnClickMat(GameObject go)
    {
        if (_materials.ContainsKey(go))
        {
            // Opens the material popup through the global equipment instance before passing the
            // material, so the popup's Awake has run when SetData fills it.
            cWndManager.Instance.OpenScaleWnd(AllWndInstance.Instance.EquipInstance.RoadComp.gameObject);
            AllWndInstance.Instance.EquipInstance.RoadComp.SetData(_materials[go]);
        }
    }

    void _OnBtnEnhance(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // Checks run in a fixed order: level cap (text 102190), materials (537), coin (535), then
        // a running effect. The first failure shows its notice, or returns quietly for a running
        // effect.
        if (_curEnhanceLv >= _maxEnhanceLv)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            var tips = ViSealedDB<UITextStruct>.Data(102190).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
            return;
        }

        if (_item1Cnt < _item1NeedCnt || _item2Cnt < _item2NeedCnt || _item3Cnt < _item3NeedCnt)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(537).Name);
            return;
        }

        // The coin value is cast to long before comparing it with the int cost.
        if ((long)Player.LocalPlayer.Property.JinBi < _needJnbi)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(535).Name);
            return;
        }

        // While the enhance effect is active, a second click does nothing; _HideEffect clears the
        // effect, which allows the next attempt.
        if (_enhanceEffect.activeSelf)
        {
            return;
        }

        _StartEffect();
        StartCoroutine(_DelayShow());
    }

    IEnumerator _DelayShow()
    {
        // Waits one second after the effect starts, then scales in the success banner over 0.2
        // seconds.
        yield return new WaitForSeconds(1f);
        _StartObjScale(_enhanceSucceed, 0.2f);
    }
}
