using System.Collections.Generic;

/// <summary>
/// Reads the local player's mails (PlayerEmaiPropertyList) for the mail windows: the mail rows,
/// one mail by ID, and a mail's attachments.
/// </summary>
public static class MailDAL
{
	static bool _HasMails()
	{
		Player player = Player.LocalPlayer;
		return player != null && player.Property != null && player.Property.PlayerEmaiPropertyList != null;
	}

	// Appends a row for every mail to the list.
	public static void GetDataList(ref List<UIMailData> list)
	{
		if (!_HasMails())
		{
			return;
		}
		var mails = Player.LocalPlayer.Property.PlayerEmaiPropertyList;
		for (int i = 0; i < mails.Count; i++)
		{
			UIMailData row = new UIMailData();
			row.Init(mails[i].Property);
			list.Add(row);
		}
	}

	public static bool GetMailData(ulong id, ref ReceiveDataEmaiProperty data)
	{
		if (!_HasMails())
		{
			return false;
		}
		var mails = Player.LocalPlayer.Property.PlayerEmaiPropertyList;
		for (int i = 0; i < mails.Count; i++)
		{
			if (mails[i].Property.EmailID.Value == id)
			{
				data = mails[i].Property;
				return true;
			}
		}
		return false;
	}

	// The count and item of the first attachment; both stay as given when there is none.
	public static void GetFirstAttachData(ReceiveDataRewardItemsList attachList, ref int itemCount, ref uint itemTemplateID)
	{
		if (attachList == null || attachList.Count == 0 || attachList[0].ItemID.Value <= 0)
		{
			return;
		}
		itemCount = (int)attachList[0].ItemCount.Value;
		itemTemplateID = attachList[0].ItemID.Value;
	}

	// The item type of the mail's first attachment; 0 when the mail or the attachment is missing.
	public static BaseCommonItemEnum GetFirstItemType(ulong id)
	{
		ReceiveDataEmaiProperty data = null;
		if (!GetMailData(id, ref data) || data.AttachItemList == null || data.AttachItemList.Count == 0)
		{
			return 0;
		}
		return (BaseCommonItemEnum)data.AttachItemList[0].ItemType.Value;
	}

	// The body of a mail whose text is made from its parameter.
	public static string GetMainContent(string parameter)
	{
		return AllWndInstance.Instance.MailWndInstance.GetMainContent(parameter);
	}

	// Every attachment with an item, as reward rows.
	public static List<ItemDataBase> GetRewards(ReceiveDataRewardItemsList attachList)
	{
		List<ItemDataBase> list = new List<ItemDataBase>();
		if (attachList == null)
		{
			return list;
		}
		for (int i = 0; i < attachList.Count; i++)
		{
			ReceiveDataRewardItems item = attachList[i];
			if (item.ItemID.Value <= 0)
			{
				continue;
			}
			RewardItemDataBase reward = new RewardItemDataBase();
			reward.ItemType = (BaseCommonItemEnum)item.ItemType.Value;
			reward.ItemTemplate = (int)item.ItemID.Value;
			reward.Num = (int)item.ItemCount.Value;
			list.Add(reward);
		}
		return list;
	}

	public static RewardStruct GetReward(uint templateID)
	{
		return ViSealedDB<RewardStruct>.GetData((int)templateID);
	}
}
