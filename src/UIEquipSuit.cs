/*
 * Panel that compares the current suit tier with the tier ten levels above it. Awake resolves its
 * labels and buttons by child path, so the SuitAttr setter, which stores the value and redraws at
 * once, works only after Awake. Both buttons just hide the panel again.
 */
using UnityEngine;

public class UIEquipSuit : MonoBehaviour
{
    UILabel _equipLeftTitle;
    UILabel _equipLeftAttr;
    UILabel _equipRightTitle;
    UILabel _equipRightAttr;
    UILabel _equipAttrIntro;
    GameObject _activeBtn;
    GameObject _coverBtn;

    SuitInfo _info;
    public SuitInfo SuitAttr
    {
        get { return _info; }
        set
        {
            _info = value;
            SetData(value);
        }
    }

    void Awake()
    {
        _equipLeftTitle = transform.Find("haveSuit/LeftAttrTitle").GetComponent<UILabel>();
        _equipRightTitle = transform.Find("haveSuit/RightAttrTitle").GetComponent<UILabel>();    
        _equipLeftAttr = transform.Find("haveSuit/LeftAttr").GetComponent<UILabel>();
        _equipRightAttr = transform.Find("haveSuit/RightAttr").GetComponent<UILabel>();
        _equipAttrIntro = transform.Find("haveSuit/AttrIntroduction").GetComponent<UILabel>();
        _activeBtn = transform.Find("haveSuit/ActiveBtn").gameObject;
        _coverBtn = transform.Find("CloseBtn").gameObject;

        UIEventListener.Get(_activeBtn).onClick = ActiveBtn;
        UIEventListener.Get(_coverBtn).onClick = CloseBtn;
    }

    void SetData(SuitInfo info)
    {
        _equipLeftTitle.text = string.Format(ViSealedDB<UITextStruct>.Data(102200).Name, info.SuitLv);
        // The right title always uses SuitLv + 10. For example, SuitLv 20 gives 20 on the left and
        // 30 on the right.
        _equipRightTitle.text = string.Format(ViSealedDB<UITextStruct>.Data(102210).Name, info.SuitLv + 10);
        // Each attribute line formats one UI text, with a second UI text as {0} and the attack
        // value as {1}.
        _equipLeftAttr.text = string.Format(ViSealedDB<UITextStruct>.Data(102220).Name, ViSealedDB<UITextStruct>.Data(102221).Name, info.LeftAtk);
        _equipRightAttr.text = string.Format(ViSealedDB<UITextStruct>.Data(102230).Name, ViSealedDB<UITextStruct>.Data(102231).Name, info.RightAtk);
        _equipAttrIntro.text = string.Format("{0}", info.Introduction);
    }


    void ActiveBtn(GameObject go)
    {
        // Hides the panel through the equip window's SuitComp rather than through this object
        // directly.
        AllWndInstance.Instance.EquipInstance.SuitComp.gameObject.SetActive(false);
    }

    void CloseBtn(GameObject go)
    {
        AllWndInstance.Instance.EquipInstance.SuitComp.gameObject.SetActive(false);
    }
}
