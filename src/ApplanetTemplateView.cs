/*
 * Holds one list row's widgets; ApplanetWnd.RefreshView fills the name, remaining count, price and
 * discount tag, and swaps StateIcon with BtnBuy for sold-out rows.
 */
using UnityEngine;

public class ApplanetTemplateView : MonoBehaviour
{
    public GameObject ItemInstanceContainer;
    [HideInInspector]
    public UICommonItemHeadComponent ItemHeadComp;
    [HideInInspector]
    public UICommonItemHeadComponent RoleHeadComp;
    public UILabel LblName;
    public UILabel LblRemainNum;
    public UIButton BtnBuy;
    public UILabel LblCost;
    public GameObject StateIcon;
    public GameObject Mask;
    public GameObject DiscountContainer;
    public UISprite DiscountBg;
    public UILabel LblDiscount;
}
