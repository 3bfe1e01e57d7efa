using UnityEngine;
/// <summary>
/// 3选1
/// </summary>
public class SelectionBuyWndView : MonoBehaviour
{
    public GameObject BtnClose;
    public UILabel LblTitle;
    public GameObject InstanceContainer;//奖励的容器
    /// <summary>
    /// The name, select-button and select-state arrays are indexed by the same slot number and are
    /// expected to be equally long.
    /// </summary>
    public GameObject[] ItemInstanceContainers;//容器的位置。
    public UILabel[] LblItemNames;
    /// <summary>
    /// 选择
    /// </summary>
    public GameObject[] BtnSelects;
    /// <summary>
    /// 选中状态
    /// </summary>
    public GameObject[] BtnSelectStates;
    public UIButton BtnOk;
    public UILabel LblBtnOk;

}
