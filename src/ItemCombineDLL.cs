/*
 * Answers combine questions about an item from the sealed compose, item and color tables, plus the
 * local player's coin and bag counts. IsEnableCombine checks coin first and then materials, and
 * each check reads the tables again by the item's template id. The single instance is created on
 * first access and reused after that.
 */
using UnityEngine;

public class ItemCombineDLL
{
	private static ItemCombineDLL _Instance;
	public static ItemCombineDLL Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new ItemCombineDLL();
			}
			return _Instance;
		}
	}

	/// <summary>
	/// Returns true as soon as any material entry needs a count above zero; an empty NeedItem array
	/// or all-zero counts mean there is no rule.
	/// </summary>
	public bool IsHaveCombineRule(ItemDataBase data)
	{
		ComposeStruct composeData = ViSealedDB<ComposeStruct>.Data(data.ItemTemplate);
		for (int i = 0; i < composeData.NeedItem.Length; i++)
		{
			if (composeData.NeedItem[i].ItemCount > 0)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsEnoughCoinToCombine(ItemDataBase data)
	{
		ComposeStruct composeData = ViSealedDB<ComposeStruct>.Data(data.ItemTemplate);
		int templeteItemID = data.ItemTemplate;
		// The coin cost depends only on the item's color: the color indexes the color table and
		// CostForItem is the price, so a cost of 500 against 499 owned coins fails.
		int color = ViSealedDB<ItemStruct>.Data(templeteItemID).GetColor();
		long requireCoin = this.GetRequiredCoin(color);
		long ownedCoin = Player.LocalPlayer.Property.JinBi.Value;
		return requireCoin <= ownedCoin;
	}

	public bool IsEnoughStuffToCombine(ItemDataBase data)
	{
		ComposeStruct composeData = ViSealedDB<ComposeStruct>.Data(data.ItemTemplate);
		for (int i = 0; i < composeData.NeedItem.Length; i++)
		{
			// Entries with a zero or negative count are empty slots and are skipped rather than
			// checked against the bag.
			if (composeData.NeedItem[i].ItemCount <= 0)
			{
				continue;
			}

			int ownedNum = LocalPlayerControler.Instance.GetItemCount((uint)composeData.NeedItem[i].ItemTemplateID, GameItemType.GAME_ITEM_TYPE_ITEM);
			int requiredNum = composeData.NeedItem[i].ItemCount;
			// The first shortfall ends the check with false, so materials after it are never
			// queried.
			if (ownedNum < requiredNum)
			{
				return false;
			}
		}
		return true;
	}

	public bool IsEnableCombine(ItemDataBase data)
	{
		return this.IsEnoughCoinToCombine(data) && this.IsEnoughStuffToCombine(data);
	}

	public int GetRequiredCoin(int color)
	{
		return ViSealedDB<ColorStruct>.Data(color).CostForItem;
	}
}
