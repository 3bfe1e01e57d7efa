/*
 * Shows one received email in a detail panel: SetData stores the ReceiveDataEmaiProperty and
 * initView rebuilds the title, sender, description, reward icons and the claim or claimed marker.
 * The claim button sends a type 2 receive request. While the mail is still unclaimed, it also
 * attaches to ReceiveState, so the change triggers the reward popup, a delayed redraw and a
 * refresh of the mail window. RemoveEventListener ends that callback.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIMailDetailPanelComponent : BaseSubPanelComp
{
	ReceiveDataEmaiProperty data;	

	private GameObject _backObj;

	UIGrid Grid;
	UILabel TitleLabel;
	UILabel DescLabel;
	UILabel DeliverNameLabel;
	GameObject RewardBtn;
	GameObject RewardOK;
	GameObject AoCao;
	GameObject ZheZhao;

	private ViAsynCallback<ViReceiveDataNode, object> _receiveStateUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	public override void Show()
	{
		base.Show();
		// If a TweenPosition is present, each Show replays it from its start.
		TweenPosition tp = this.gameObject.GetComponent<TweenPosition>();
		if (tp != null)
		{
			tp.enabled = true;
			tp.ResetToBeginning();
		}
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void AddReference()
	{
		base.AddReference();
		Grid = transform.Find("Panel/Grid").GetComponent<UIGrid>();
		AoCao = transform.Find("AoCao").gameObject;
		RewardBtn = transform.Find("RewardBtn").gameObject;
		RewardOK = transform.Find("RewardOK").gameObject;
		TitleLabel = transform.Find("TitleLabel").GetComponent<UILabel>();
		DescLabel = transform.Find("Scroll View/DescLabel").GetComponent<UILabel>();
		DeliverNameLabel = transform.Find("Scroll View/DeliverNameLabel").GetComponent<UILabel>();
		ZheZhao = transform.Find("ZheZhao").gameObject;
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(RewardBtn).onClick = _RewardBtnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_receiveStateUpdateCallBack.End();
	}


	private void _BackOnClick(GameObject go)
	{
		AllWndInstance.Instance.MailWndInstance.Comp.HideMailDetail();
	}

    

    private void _RewardBtnClick(GameObject go)
    {
        // Mail 400 also sends an analytics event before the request.
        if (data.EmailID == 400)
        {
            TalkingDataGA.OnEvent("2023");
        }
		PlayerCellInvoker.PlayerRequestReceiveItems(Player.LocalPlayer, 2, (ulong)data.EmailID);
		// Attaches only while the mail is unclaimed, so the state change that answers the request
		// runs _OnReceiveStateUpdateCallBack.
		if (data.ReceiveState.Value == 0)
		{
			data.ReceiveState.CallbackList.Attach(_receiveStateUpdateCallBack, _OnReceiveStateUpdateCallBack);
		}
	}

	private void _OnReceiveStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		BattleResultRewardStruct rewards = AllWndInstance.Instance.MailWndInstance.ConvertRewardStruct(data.AttachItemList);
		AllWndInstance.Instance.MailWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
		AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewards,string.Empty,UIRewardShowViewComponent.TipType.GotReward);
		
		UIMailWndComponent comp = AllWndInstance.Instance.MailWndInstance.Comp;

		RewardBtn.SetActive(false);
		// Invoke finds the method by name, so renaming initView would silently stop this redraw
		// 0.25 seconds later.
		Invoke("initView", 0.25f);
		comp.RefreshView();
	}

	public void SetData(ReceiveDataEmaiProperty data)
	{
		this.data = data;
		initView();
	}

	private void initView()
	{
		TitleLabel.text = data.Title.Value;
		DeliverNameLabel.text = data.DeliverName.Value;
		// Mails with a parameter build their text through the mail window's GetMainContent;
		// otherwise the plain EmailContext is shown.
		if (data.EmailParameter.Value != string.Empty)
		{
			DescLabel.text = AllWndInstance.Instance.MailWndInstance.GetMainContent(data.EmailParameter.Value);
		}
		else
		{
			DescLabel.text = data.EmailContext.Value;
		}
		
		

		AoCao.SetActive(false);
		RewardBtn.SetActive(false);
		RewardOK.SetActive(false);

		// Walks from the last child down to index 0, removing the old reward icons before the new
		// ones are created.
		for (int i = Grid.transform.childCount - 1; i > -1; --i)
		{
			GameObject obj = Grid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(obj);
		}

		BattleResultRewardStruct rewards = AllWndInstance.Instance.MailWndInstance.ConvertRewardStruct(data.AttachItemList);
		List<GameObject> itemList = UICommonItemHeadComponent.createItemList(Grid.gameObject.transform, rewards, true, false);

		// More than four items makes the grid draggable; e.g. 5 items give every item a
		// UIDragScrollView, while 4 give none.
		bool enableDrag = false;
		if (itemList.Count > 4)
		{
			enableDrag = true;
		}

		if (itemList.Count > 0)
		{
			AoCao.SetActive(true);
			for (int i = 0; i < itemList.Count; i++)
			{
				GameObject item = itemList[i];
				item.SetActive(true);
				item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				item.transform.localPosition = new Vector3(0, 0, 0);
				if (enableDrag)
				{
					item.AddComponent<UIDragScrollView>();
				}
			}
			Grid.repositionNow = true;
			Grid.Reposition();
		}
		
		// The claim state is judged only from the first attachment's count; a zero count shows
		// neither the button nor RewardOK.
		if (data.AttachItemList.Element0.ItemCount != 0)
		{
			// Claimed mails get a ZheZhao clone parented on each reward icon, at unit scale and
			// zero offset.
			if (data.ReceiveState.Value > 0)
			{
				RewardOK.SetActive(true);
				for (int i = 0; i < itemList.Count; i++)
				{
					GameObject item = itemList[i];
					GameObject ZheZhaoClone = GameObject.Instantiate(ZheZhao) as GameObject;
					ZheZhaoClone.transform.parent = item.transform;
					ZheZhaoClone.SetActive(true);
					ZheZhaoClone.transform.localScale = Vector3.one;
					ZheZhaoClone.transform.localPosition = Vector3.zero;
				}
				
			}
			else
			{
				RewardBtn.SetActive(true);
			}
		}
	}
	

	
}
