/*
 * Lobby entry button for a faction feature that holds its index, name and sprites, and shows or
 * hides its red-dot tip, looking the tip up under the child "Tip" when it is unassigned.
 */
using UnityEngine;

public class UnionEnterBtnItemForLobby : MonoBehaviour 
{
    /// <summary>
    /// 阵营入口按钮
    /// 0 军团
    /// 1 远征
    /// 2 博彩
    /// </summary>
    public int Index { get; set; }
    public string EnterNameStr;
    public UILabel UnionEnterNameLb;
    public UISprite UnionEnterSprite;
    public UISprite UnionEnterTip;
    public void RefreshRedPointTips(bool active)
    {
        if (UnionEnterTip == null)
        {
            UnionEnterTip = transform.Find("Tip").GetComponent<UISprite>();
        }
        if (UnionEnterTip != null)
        {
            UnionEnterTip.gameObject.SetActive(active);
        }
    }
}
