/*
 * Fills a popup's title and rule labels and hooks its Close object so a click hides this popup's
 * GameObject.
 */
using UnityEngine;

public class UIIntroComp : MonoBehaviour
{
    public GameObject Close;
    public UILabel LabTitle;
    public UILabel LabRuleInfo;

    public void SetData(string title, string ruleInfo)
    {
        UIEventListener.Get(Close).onClick = OnClickClose;
        LabTitle.text = title;
        LabRuleInfo.text = ruleInfo;
    }

    private void OnClickClose(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
