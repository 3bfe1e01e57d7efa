/*
 * A popup that fills its title, type and content labels through SetData and hides its own
 * GameObject when the "BG1" child is clicked. SetData runs _Init itself if Awake has not yet
 * cached the labels.
 */
using UnityEngine;

/// <summary>
/// 显示通关信息
/// </summary>
public class UITrialInfo : MonoBehaviour {

    public UITrialInfo()
        : base()
    {

    }

    private GameObject _backBtn;
    private UILabel _titleLabel;
    private UILabel _typeLabel;
    private UILabel _contentLabel;
    void Awake()
    {
        _Init();
    }

    private void _Init()
    {
        _backBtn = transform.Find("BG1").gameObject;
        _contentLabel = transform.Find("Content").GetComponent<UILabel>();
        _typeLabel = transform.Find("Type").GetComponent<UILabel>();
        _titleLabel = transform.Find("Title").GetComponent<UILabel>();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
    }

    private void _BackBtnOnClick(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void SetData(string title, string type, string content)
    {
        // _contentLabel serves as the sign that _Init has already run.
        if (_contentLabel == null)
        {
            _Init();
        }
        _titleLabel.text = title;
        _typeLabel.text = type;
        _contentLabel.text = content;
    }
}
