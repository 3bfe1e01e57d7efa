using UnityEngine;

/// <summary>
/// One asset line of the player info panel (gold, ingots, stamina, jade): its value on
/// "Label".
/// </summary>
public class UIPlayerInfoAssetTemplate : MonoBehaviour
{
    private UILabel _label;

    public void SetLabelContent(string content)
    {
        if (_label == null)
        {
            Transform label = transform.Find("Label");
            _label = label != null ? label.GetComponent<UILabel>() : GetComponentInChildren<UILabel>();
        }
        if (_label != null)
        {
            _label.text = content;
        }
    }
}
