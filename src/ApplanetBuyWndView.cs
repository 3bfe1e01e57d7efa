/*
 * Holds the inspector-assigned widgets of the buy dialog, which ApplanetBuyWnd reads for the icon,
 * name, remaining count, quantity, cost and buttons.
 */
using UnityEngine;

//打折商店 兑换界面
public class ApplanetBuyWndView : MonoBehaviour
{
    //view
    public GameObject BtnClose;
    public UILabel LblName;
    public UILabel LblRemainNum;
    public GameObject ItemInstanceContainer;
    public UILabel LblBuyNumPre;
    public GameObject BtnSubtract;
    public UILabel LblBuyNum;
    public GameObject BtnAdd;
    public GameObject MaxButton;
    public UILabel LblBuyCostPre;
    public UILabel LblBuyCost;
    public UISprite CostIcon;
    public UIButton BtnBuy;
    public UILabel LblBtnBuy;
}
