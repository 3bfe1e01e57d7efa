/*
 * Static helpers that map a CostType to the amount the local player owns, to an icon name from the
 * item table and to a display name from UI text rows. Coin and Diamand share the same balance and
 * the same icon item.
 */
using UnityEngine;

public class CostTypeManager
{
    /// <summary>
    /// Item table IDs used by GetCostIcon. COIN_ITEM_ID is reached only by cost types outside the
    /// three named cases.
    /// </summary>
    private const int COIN_ITEM_ID = 1;
    private const int GOLD_ITEM_ID = 2;
    private const int FRIEND_POINT__ITEM_ID= 10;
    public CostTypeManager()
    {
    }
    
    /// <summary>
    /// Coin and Diamand both read the YuanBao balance, and FriendPoint reads the friend point
    /// balance. Any other cost type returns 0.
    /// </summary>
    public static long GetOwnNum(CostType costType)
    {
        switch (costType)
        {
            case CostType.Diamand:
            case CostType.Coin:
                return Player.LocalPlayer.Property.YuanBao.Value;
            case CostType.FriendPoint:
                return Player.LocalPlayer.Property.FriendPoint.Value;
        }
        return 0;
    }

    /// <summary>
    /// Returns the marker string ERROR_ITEM_ID when the item table has no row for the chosen ID.
    /// </summary>
    public static string GetCostIcon(CostType costType)
    {
        ItemStruct itemData;
        switch (costType)
        {
            case CostType.Coin:
                itemData = ViSealedDB<ItemStruct>.Data(GOLD_ITEM_ID);
                break;
            case CostType.Diamand:
                itemData = ViSealedDB<ItemStruct>.Data(GOLD_ITEM_ID);
                break;
            case CostType.FriendPoint:
                itemData = ViSealedDB<ItemStruct>.Data(FRIEND_POINT__ITEM_ID);
                break;
            default:
                itemData = ViSealedDB<ItemStruct>.Data(COIN_ITEM_ID);
                break;
        }

        if (itemData != null)
        {
            return itemData.m_ItemIcon;
        }

        return "ERROR_ITEM_ID";
    }

    /// <summary>
    /// Diamand and FriendPoint both read text row 19. Coin and every other type read row 18.
    /// </summary>
    public static string GetCostName(CostType costType)
    {
        switch (costType)
        {
            case CostType.Coin:
                return UITextDAL.Instance.GetTextName(18);
            case CostType.Diamand:
                return UITextDAL.Instance.GetTextName(19);
            case CostType.FriendPoint:
                return UITextDAL.Instance.GetTextName(19);
            default:
                return UITextDAL.Instance.GetTextName(18);
        }
    }
    
}
