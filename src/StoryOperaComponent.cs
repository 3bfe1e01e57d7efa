/*
 * Drives the story dialog panel. Show builds a list of speaker lines from the current quest on
 * StoryOperaWndInstance, or a single fallback line when there is no quest. _OnNextStep then
 * advances one line per click on the background. When the lines run out, the quest's Mask and the
 * player's quest state decide whether the accept or commit button is shown, or whether the panel
 * closes and the HUD, quest guide and main menu return. AddReference must run before Show, because
 * every step uses the child widgets it looks up.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryOperaComponent : BaseSubPanelComp 
{

    /// <summary>
    /// One spoken line: the speaker name for the name label and the text for the description label.
    /// </summary>
    public  class DialogData
    {
        public string Name = string.Empty;
        public string Dialog = string.Empty;
    }
    //summary]
    // 对话者名称
    //[/summary]
    private UILabel _npcNameLabel;

    //summary]
    // 对白
    //[/summary]
    private UILabel _descLabel;

    //summary]
    // 奖励
    //[/summary]
    private GameObject _rewardRoot;

    //summary]
    //下一步
    //[/summary]
    private GameObject _nextPageBtn;

    //summary]
    //对话计数器
    //[/summary]
    private int _dialogCount;

    //summary]
    //道具模版
    //[/summary]
    private GameObject _itemTemplate;

    //summary]
    //奖励列表
    //[/summary]
    private GameObject _rewardsRoot;

    //summary]
    //奖励列表
    //[/summary]
    private GameObject _rewardsPanelRoot;

    private UISprite _icon;

	private GameObject _continumBtn;


    private GameObject _bgObj;

    
    //summary]
    //对话列表
    //[/summary]
    
    private List<DialogData> _dialogList = new List<DialogData>();

    //summary]
    //奖励列表
    //[/summary]
    private List<BaseCommonItemTemplate> _rewardsList = new List<BaseCommonItemTemplate>();


    #region Public

    public override void Show()
    {
        base.Show();
        
        _SetReward(false);

        // Every Show starts from an empty list and the first line.
        _dialogList.Clear();

        _dialogCount = 0;

        // With no quest, the rewards are cleared and a single line is shown, spoken by currNPC, or
        // with an empty name if currNPC is null.
        if(AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct == null)
        {
            _DestroyRewards();

            DialogData data = new DialogData();

            if(AllWndInstance.Instance.StoryOperaWndInstance.currNPC != null)
            {
                data.Name = AllWndInstance.Instance.StoryOperaWndInstance.currNPC.Name;
            }
            else
            {
                data.Name = string.Empty;
            }
            HayDebug.LogWarning("_GetTextName" + _GetTextName(68));         
			data.Dialog =_GetTextName(68) ;

            _dialogList.Add(data);
        }
        else
        {
            // Each Dialog entry adds the end NPC's line and then the player's line, skipping empty
            // ones. For example, two entries where the second has no player line give three lines.
            for (int index = 0; index < AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Dialog.Length; index++)
            {
                QuestStruct.NPCQuestDialog item = AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Dialog[index];

                DialogData data1 = new DialogData();
                data1.Name = AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.EndNpc.Data.Name;
                data1.Dialog = item.NpcTalk;

                if (!string.IsNullOrEmpty(data1.Dialog))
                {
                    _dialogList.Add(data1);
                }

                DialogData data2 = new DialogData();
                data2.Name = Player.LocalPlayer.Name;
                data2.Dialog = item.PlayerTalk;

                if (!string.IsNullOrEmpty(data2.Dialog))
                {
                    _dialogList.Add(data2);
                }
            }
        }
        // Shows the first line at once.
        _OnNextStep();
    }

    public override void Hide()
    {
        base.Hide();

        // Clearing the list here means the next Show always rebuilds it from the current quest.
        _dialogList.Clear();
    }

    public override void AddReference()
    {
        HayDebug.LogWarning("AddReference:");

        base.AddReference();

        _npcNameLabel = transform.Find("Bottom/Content/NPCNameLabel").GetComponent<UILabel>();

        _descLabel = transform.Find("Bottom/Content/DescLabel").GetComponent<UILabel>();

        _rewardRoot = transform.Find("Bottom/Content/RewardList").gameObject;

        _nextPageBtn = transform.Find("Bottom/Content/Button").gameObject;

        _rewardsPanelRoot = transform.Find("Bottom/Content/Panel").gameObject;

        _rewardsRoot = transform.Find("Bottom/Content/Panel/BloodRoot").gameObject;

        _itemTemplate = transform.Find("Bottom/Content/Panel/ItemTemplate").gameObject;

        _icon = transform.Find("Bottom/Content/NPC").GetComponent<UISprite>();

        // The item template stays hidden; reward cells are clones of it that are activated after
        // cloning.
        _itemTemplate.SetActive(false);


		_continumBtn = transform.Find("Bottom/Content/Button2").gameObject;

        _bgObj = transform.Find("Bottom/Content/BG").gameObject;

        // Starts with no reward cells and with both the task button and the continue button
        // hidden.
        _DestroyRewards();

        _ShowTaskButton(false);

		_ShowContinue (false);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // The task button accepts or hands in the quest; a click on the background advances the
        // dialog.
        UIEventListener.Get(_nextPageBtn).onClick = _CommitBtnOnClick;

        UIEventListener.Get(_bgObj).onClick = _NextStepHandle;
    }

    #endregion

    #region 私有方法

    private void _NextStepHandle(GameObject go)
    {
         SoundManager.Instance.PlayButtonClickSound();//播放点击点击声音
        _OnNextStep();
    }
         


    //summary]
    //下一阶段
    //[/summary]
    private void _OnNextStep()
    {
        // The reward panel is hidden and the text is shown at each step; only the accept path
        // shows the rewards again.
        _rewardsPanelRoot.SetActive(false);

        _SetTalkContentVisible(true);

        //对话结束显示按钮
        if (_dialogCount >= _dialogList.Count)
        {
            if (AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct != null)
            {
                byte state = LocalPlayerControler.Instance.GetQuestState((uint)AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.ID);

                switch (AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Mask.Value)
                {
                    //可接
                    case 2:
                        {
                            // _ShowAccpetBtn binds the rewards again; _SetRewards destroys the old
                            // cells first, so the grid is not doubled.
                            _BindRewards();
                            _ShowAccpetBtn();
                        }
                        break;

                    //可交
                    case 4:
                    case 6:
                        {
                            if (state == (byte)NPCQuestState.QUEST_ACCEPT)
                            {
                                _ShowCommitBtn();
						  
                            }
                            else
                            {
                                _ShowOtherWin();

                                return;
                            }
                        }
                        break;
                       default:
                        {
                            _CommitQuest();

                            _ShowOtherWin();

                            return;
                        }
                }
        
            }
            else
            {
                _ShowOtherWin();

                return;
            }
           
        }
        else if (_dialogCount + 1 == _dialogList.Count)
        {
            if (AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct != null)
            {
                byte state = LocalPlayerControler.Instance.GetQuestState((uint)AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.ID);

                switch (AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Mask.Value)
                {

                    //可交
                    case 4:
                    case 6:
                        {
                            if (state == (byte)NPCQuestState.QUEST_ACCEPT)
                            {
                                _ShowCommitBtn();
                            }
                        }
                        break;

                    default:
                        { 
							_ShowTaskButton(false); 
							_ShowContinue(true);


                       }
                       break;
                }
            }
            else
            {
				_ShowTaskButton(false); 
				_ShowContinue(true);

            }
        }
        else
        {
            _ShowTaskButton(false); 
			_ShowContinue(true);
        }

        // An empty line is skipped by advancing and recursing, so a click never stops on a blank
        // line.
        if (_dialogCount < _dialogList.Count)
        {
            if (string.IsNullOrEmpty(_dialogList[_dialogCount].Dialog))
            {
                _dialogCount++;

                _OnNextStep();

                return;
            }
        }

        _SetTalkContent();

        // Advancing after display leaves _dialogCount one past the line on screen, which is what
        // the count checks above compare against.
        _dialogCount++;

        // The HUD, quest guide and main menu stay hidden while a line is shown; _ShowOtherWin
        // brings them back.
        _HideOtherWin();
    }

    private void _SetTalkContentVisible(bool bActive)
    {
        _descLabel.gameObject.SetActive(bActive);
    }

    //summary]
    //显示接受任务按钮
    //[/summary]
    private void _ShowAccpetBtn()
    {
        HayDebug.LogWarning("_GetTextName(66:" + _GetTextName(66) );
        _BindRewards();
        // Hides the dialog text while the reward grid and the accept caption are shown.
        _SetTalkContentVisible(false);
        _nextPageBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(66);
        _ShowTaskButton(true);
		_ShowContinue (false);
    }

    //summary]
    //显示提交任务按钮
    //[/summary]
    private void _ShowCommitBtn()
    {
        _nextPageBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(67);
        _ShowTaskButton(true);
		_ShowContinue (false);
    }

    //summary]
    //玩家点击接受任务/提交任务
    //[/summary]
    private void _CommitBtnOnClick(GameObject go)
    {
         SoundManager.Instance.PlayButtonClickSound();//播放点击点击声音
        _CommitQuest();
    }

    //summary]
    //提交任务
    //[/summary]
    private void _CommitQuest()
    {
        // Requires currQuestStruct to be set. Only Mask 4 or 6 opens the settlement window, but
        // every Mask then closes this panel and plays the reward sound.
        byte state = LocalPlayerControler.Instance.GetQuestState((uint)AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.ID);

        switch (AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Mask.Value)
        {
            //可交
            case 4:
            case 6:
                {
                    _OpenSettleTaskWnd();
                }
                break;

            default:
                break;
        }
        _ShowOtherWin();

        //播放领取声音
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[30], 150, 1f);
    }

    private void _OpenSettleTaskWnd()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SettleTask);

        // Copies the quest reward into the settlement result: experience, money, and each item
        // with a count above 0, with the count narrowed to ushort.
        ClearSpaceResultProperty clearSpaceResultProperty = new ClearSpaceResultProperty();

        clearSpaceResultProperty.PlayerExp = AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Reward.RewardExp;

        clearSpaceResultProperty.RewaredMoney = AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Reward.RewardJinBi;

        List<BattleDropProperty> dropList = new List<BattleDropProperty>();

        for (int index = 0; index < AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Reward.RewardItems.Length; index++)
        {
            //没有奖励的想着有不需要添加
            int count = AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Reward.RewardItems[index].rewardItemCount;

            if (count > 0)
            {
                BattleDropProperty battleDropProperty = new BattleDropProperty();

                battleDropProperty.ItemID = (uint)AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.Reward.RewardItems[index].RewardItem.Data.ID;

                battleDropProperty.ItemCount = (ushort)count;

                dropList.Add(battleDropProperty);
            }
        }

        clearSpaceResultProperty.BattleDropPropertyList = dropList;

        AllWndInstance.Instance.SettleTaskWndInstance.ShowSuccess(clearSpaceResultProperty);
    }

    private void _ShowOtherWin()
    {
        // Closes this window, hides the panel and shows the HUD windows that _HideOtherWin hid.
        _ClientClose();

        Hide();

        AllWndInstance.Instance.HudWndInstance.HudComp.Show();

        AllWndInstance.Instance.QuestGuideWndInstance.questGuideComponent.Show();

        AllWndInstance.Instance.MainMenuInstance.HudComp.Show();
    }

    private void _HideOtherWin()
    {
        AllWndInstance.Instance.HudWndInstance.HudComp.Hide();

        AllWndInstance.Instance.QuestGuideWndInstance.questGuideComponent.Hide();

        AllWndInstance.Instance.MainMenuInstance.HudComp.Hide();
        AllWndInstance.Instance.MainMenuInstance.HudComp.HideSubWin();
    }

    //summary]
    //设置对话
    //[/summary]
    private void _SetTalkContent()
    {
        // The guard lets the end-of-dialog steps call this with _dialogCount past the list; in
        // that case only the NPC icon is updated.
        if (_dialogCount < _dialogList.Count)
        {
            _npcNameLabel.text = _dialogList[_dialogCount].Name;

            _descLabel.text = _dialogList[_dialogCount].Dialog;
        }

        if (AllWndInstance.Instance.StoryOperaWndInstance.currNPC != null)
        {
            _icon.spriteName = AllWndInstance.Instance.StoryOperaWndInstance.currNPC.Icon;
        }
    }

    //summary]
    //设置奖励显隐
    //[/summary]
    private void _SetReward(bool isShow)
    {
        _rewardRoot.SetActive(isShow);
    }

    private void _ShowTaskButton(bool bActive)
    {
        // Only the button's Background and Caption children are toggled, not the button object
        // itself.
        _nextPageBtn.transform.Find("Background").gameObject.SetActive(bActive);

        _nextPageBtn.transform.Find("Caption").gameObject.SetActive(bActive);
    }
	private void _ShowContinue(bool bActive)
	{
		_continumBtn.SetActive (bActive);
	}

    private void _CoommitRewards()
    {
    }

    private void _BindRewards()
    {
        
        // With a quest, the next reward from LocalPlayerControler is shown if there is one, and
        // the task button replaces continue. Without a quest, the reward panel is hidden and
        // emptied.
        if (AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct != null)
        {
            uint questID = (uint)AllWndInstance.Instance.StoryOperaWndInstance.currQuestStruct.ID;

            QuestStruct.QuestReward data = LocalPlayerControler.Instance.GetNextQuestReward(questID);

            if (data != null)
            {
                _SetRewards(data);
            }
            _ShowTaskButton(true);
			_ShowContinue (false);
        }
        else
        {
            _rewardsPanelRoot.SetActive(false);

			_ShowTaskButton(false); 
			_ShowContinue(true);

            _DestroyRewards(); 
           
        }
    }

    private void _DestroyRewards()
    {
        // Destroys each cell's GameObject and empties the list, so the next _SetRewards starts
        // from an empty grid.
        for (int index = _rewardsList.Count - 1; index >= 0; index--)
        {
            NGUITools.Destroy(_rewardsList[index].gameObject);
        }
        _rewardsList.Clear();
    }

    //summary]
    //设置奖励列表
    //[/summary]
    private void _SetRewards(QuestStruct.QuestReward data)
    {
        _rewardsPanelRoot.SetActive(true);

        _DestroyRewards();

        for (int index = 0; index < data.RewardItems.Length; index++)
        {
            _AddRewardItem(data.RewardItems[index]);
        }
        // Lays out the newly added cells in the grid.
        _rewardsRoot.GetComponent <UIGrid>().Reposition ();
    }

    private void _AddRewardItem(QuestStruct.QuestRewardItem itemData)
    {
        // Items with a zero count get no cell, so the grid can hold fewer cells than RewardItems
        // has entries.
        if (itemData.rewardItemCount == 0)
        {
            return;
        }

        GameObject go = NGUITools.AddChild(_rewardsRoot.gameObject, _itemTemplate.gameObject);

        BaseCommonItemTemplate comp = go.AddComponent<BaseRewardItemTemplate>();

        comp.gameObject.SetActive(true);

        // Init must come before SetData, because SetData binds through the widgets Init looks up.
        // The wrapper marks the payload as an Item whose Data is the QuestRewardItem that
        // BaseRewardItemTemplate reads.
        comp.Init();

        BaseCommonItemData data = new BaseCommonItemData();

        data.ItemType = (int)BaseCommonItemEnum.Item;

        data.Data = itemData;

        comp.SetData(data);

        _rewardsList.Add(comp);
    }

    /// <summary>
    /// Builds a cell for a type given directly, storing the count itself as Data rather than a
    /// QuestRewardItem.
    /// </summary>
    private void _AddRewardItem(BaseCommonItemEnum type, int count)
    {
        GameObject go = NGUITools.AddChild(_rewardsRoot.gameObject, _itemTemplate.gameObject);

        BaseCommonItemTemplate comp = go.AddComponent<BaseRewardItemTemplate>();

        comp.gameObject.SetActive(true);

        comp.Init();

        BaseCommonItemData data = new BaseCommonItemData();

        data.ItemType = (byte)(int)type;

        data.Data = count;

        comp.SetData(data);

        _rewardsList.Add(comp);
    }
    #endregion  
}
