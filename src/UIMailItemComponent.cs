/*
 * Renders one row of the mail list from a ReceiveDataEmaiProperty. init finds the child widgets
 * and must run before SetData, which stores the mail, hooks the click and read-state listeners and
 * draws the row. initView redraws the date, the first reward or the mail icon, and the read marks.
 * A click opens the mail window's detail panel for this mail and moves its selection background to
 * this row, and a change in read state swaps the row's sprites.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMailItemComponent : MonoBehaviour
{
	public ReceiveDataEmaiProperty data;

	UILabel TitleLabel;
    UILabel DeliverNameLabel;
    UILabel SendTimeLabel;
    GameObject ItemContainer;
	GameObject NewMark;
	UISprite Icon;
    UISprite RankBg;
    UISprite BgIcon;
    bool needLateRefresh;

	private ViAsynCallback<ViReceiveDataNode, object> _readStateUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public void init()
	{
        TitleLabel = transform.Find("TitlePanel/TitleLabel").GetComponent<UILabel>();
        DeliverNameLabel = transform.Find("DeliverNameLabel").GetComponent<UILabel>();
        SendTimeLabel = transform.Find("SendTimeLabel").GetComponent<UILabel>();
        ItemContainer = transform.Find("ItemContainer").gameObject;
        NewMark = transform.Find("New").gameObject;
        Icon = transform.Find("Icon").GetComponent<UISprite>();
        RankBg = transform.Find("RankBg").GetComponent<UISprite>();
        BgIcon = transform.Find("BG/BG").GetComponent<UISprite>();
	}

    public void SetData(ReceiveDataEmaiProperty data)
    {
		this.data = data;
		AddEventListener();
		initView();

        // Makes LateUpdate run initView once more and then clear the flag.
        needLateRefresh = true;
    }

    void LateUpdate()
    {
        if (null != data && needLateRefresh)
        {
            initView();

            needLateRefresh = false;
        }
    }

	public void AddEventListener()
	{
		UIEventListener.Get(this.gameObject).onClick = _OnClick;

		// Only unread mails listen for the read state; End runs before Attach so any earlier
		// attachment on this reused row is ended first.
		if (data.ReadState.Value == 0)
		{
			_readStateUpdateCallBack.End();
			data.ReadState.CallbackList.Attach(_readStateUpdateCallBack, _OnReadStateUpdateCallBack);
		}
	}


	public void RemoveEventListener()
	{
		_readStateUpdateCallBack.End();
	}

	/// <summary>
	/// Only the background and, if present, the Icon child of ItemContainer change here; NewMark is
	/// left as it is.
	/// </summary>
	private void _OnReadStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		BgIcon.spriteName = "ChangTiaoDiBan";
		Transform iconTrans = ItemContainer.transform.Find("Icon");
		if (iconTrans != null)
		{
			UISprite icon = iconTrans.GetComponent<UISprite>();
			icon.spriteName = "YouJianYiDu";
		}
	}

	public void _OnClick(GameObject go)
	{
        UIMailWndComponent comp = AllWndInstance.Instance.MailWndInstance.Comp;
		comp.ShowMailDetailPanel(data);
        comp.selectedBG.transform.localPosition = this.gameObject.transform.localPosition;

		initView();
		NewMark.SetActive(false);
	}
	
	private void initView()
	{
		TitleLabel.text = data.Title.Value;
		DeliverNameLabel.text = data.DeliverName.Value;

		try
		{
			System.DateTime startTime = new System.DateTime(1970, 1, 1);
			System.TimeSpan ts = new System.TimeSpan(data.SendTime.Value * 100000);
			System.DateTime checkDataTime = startTime.Add(ts);
			// Each part is padded to at least two digits, e.g. month 3 and day 7 print as 03 and
			// 07; a failure here is logged and the rest of the row still draws.
			SendTimeLabel.text = string.Format("{0}/{1}/{2}", checkDataTime.Year.ToString("D2"), checkDataTime.Month.ToString("D2"), checkDataTime.Day.ToString("D2"));
		}
		catch (System.Exception ex)
		{
			Debug.LogError(ex.Message);
		}

		// 删除所有旧的奖励
		if (ItemContainer.transform.childCount > 0)
		{
			// Destroy takes effect at the end of the frame, so childCount stays the same and this
			// forward loop reaches every old child.
			for (int i = 0; i < ItemContainer.transform.childCount; i++)
				Destroy(ItemContainer.transform.GetChild(i).gameObject);
		}

		// A ReadState above zero counts as read.
		bool readed = data.ReadState.Value > 0;
		if (readed)
		{
			NewMark.SetActive(false);
		}
		
		// Unclaimed mails show their rewards: if there is any battle drop, only the first drop is
		// shown with its count; otherwise the full item list is created.
		if (data.ReceiveState == 0)
		{
			ItemContainer.SetActive(true);
			BattleResultRewardStruct rewards = AllWndInstance.Instance.MailWndInstance.ConvertRewardStruct(data.AttachItemList);

			List<GameObject> itemList = new List<GameObject>();

			int dropPropSc = rewards.BattleDropPropertyList.Count;
			if (dropPropSc > 0)
			{
				BattleDropProperty dropPropertyTemp = rewards.BattleDropPropertyList[0];
				UICommonItemHeadComponent comItem = UICommonItemHeadComponent.CreateItemGameObject(ItemContainer.transform).GetComponent<UICommonItemHeadComponent>();
				comItem.SetData((GameItemType)dropPropertyTemp.ItemType, (int)dropPropertyTemp.ItemID, true, -1, (int)dropPropertyTemp.ItemCount);
				itemList.Add(comItem.gameObject);
			}
			else
				itemList = UICommonItemHeadComponent.createItemList(ItemContainer.transform, rewards, true, false);

			// A reward icon replaces the mail icon and rank background; with no rewards, the mail
			// icon shows its read or unread sprite.
			if (itemList.Count > 0)
			{
				itemList[0].SetActive(true);
				Icon.gameObject.SetActive(false);
				RankBg.gameObject.SetActive(false);
			}
			else
			{
				if (readed)
				{
					Icon.spriteName = "YouJianYiDu";
					NewMark.SetActive(false);
				}
				else
				{
					Icon.spriteName = "YouJian";
				}
				Icon.gameObject.SetActive(true);
				RankBg.gameObject.SetActive(true);
			}
		}
		else
		{
			// Claimed mails hide the reward container and always show the mail icon.
			ItemContainer.SetActive(false);
			if (readed)
			{
				Icon.spriteName = "YouJianYiDu";
				NewMark.SetActive(false);
			}
			else
			{
				Icon.spriteName = "YouJian";
			}
			Icon.gameObject.SetActive(true);
			RankBg.gameObject.SetActive(true);
		}

	}
}
