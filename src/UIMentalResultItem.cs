/*
 * Shows one name/value row. Init must run before SetData because Init looks up both labels, and
 * SetData also makes the row visible.
 */
using UnityEngine;

public class UIMentalResultItem : MonoBehaviour
{
    private UILabel labelName;
    private UILabel labelValue;
    private bool _visible;
    /// <summary>
    /// 显示设置, 实例有副作用
    /// </summary>
    public bool visible
    {
        get { return _visible; }
        // The setter also switches the GameObject active or inactive.
        set { _visible = value; gameObject.SetActive(_visible); }
    }

    public void Init()
    {
        AddReferance();
    }
    public void SetData(string name,string value)
    {
        labelName.text = name;
        labelValue.text = value;
        visible = true;
    }

    public void AddReferance()
    {
        labelName = transform.Find("LabelName").GetComponent<UILabel>();
        labelValue = transform.Find("LabelValue").GetComponent<UILabel>();
    }
}
