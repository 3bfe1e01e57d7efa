/*
 * Represents one reward chest on the rob score track, driven by a MentalScoreRewardStruct whose ID
 * is both the required score and the key into the player's reward list. SetData fixes the
 * threshold and chest rank, then derives the state from the current score; the state setter picks
 * the sprite and toggles the shining effect. Init must be called to hook clicks and the
 * reward-list callback, and OnDestroy ends that callback. Clicking an activated chest sends a
 * collect request, and the resulting reward-list update moves the chest to Open and shows the
 * reward.
 */
using UnityEngine;

public class UIMentalRobChestItem : MonoBehaviour
{
    /// <summary>
    /// The numeric values are part of the icon name, so reordering them changes which sprite is
    /// loaded.
    /// </summary>
    public enum ChestState
    {
        Close = 0,
        Activate = 1,
        Open=2,
    }

    public UISprite spriteIcon;

    public UILabel labelPoint;

    public GameObject effectChestShining;

    private MentalScoreRewardStruct _msrs;

    private int _pointNeed;

    private ChestState _state;

    private ViAsynCallback<ViReceiveDataNode, object> _mentalScoreRewardUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public bool isInited { get; private set; }

    public int pointNeed
    {
        get { return _pointNeed; }
        // The setter also writes the label, so labelPoint must be assigned before SetData runs.
        set { _pointNeed = value;
        labelPoint.text = string.Format("{0}", _pointNeed);
        }
    }

    public void Init()
    {
        addEventListener();
    }

    void onMentalScoreRewardUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // Runs on any change to the reward list. The reward popup appears only when this chest
        // goes from Activate to collected; a chest that is already Open just stays Open.
        if (isCollected)
        {
            if (chestState == ChestState.Activate)
            {
                showReceiveReward();
            }
            chestState = ChestState.Open;
        }
    }

    void addEventListener()
    {
        UIEventListener.Get(gameObject).onClick = onClick;

        Player.LocalPlayer.Property.MentalScoreRewardList.CallbackList.Attach(_mentalScoreRewardUpdateCallback, onMentalScoreRewardUpdate);
    }

    void onClick(GameObject go=null)
    {
        // Open and Close chests only preview their reward; only an Activate chest triggers
        // collection.
        if (chestState == ChestState.Open)
        {
            checkReward();
        }
        else if (chestState == ChestState.Activate)
        {
            collectReward();
        }
        else if (chestState == ChestState.Close)
        {
            checkReward();
        }
    }

    void checkReward()
    {
        AllWndInstance.Instance.SelectRivalWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD);
        AllWndInstance.Instance.LevelRewardWndInstance.SetData(UILevelRewardWnd.RewardWndType.REWARD_MENTAL_ROB, 0, _msrs.ScoreReward, null, null); 
    }

    protected void showReceiveReward()
    {
        AllWndInstance.Instance.SelectRivalWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(_msrs.ScoreReward, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
    }

    void removeEventListener()
    {
        _mentalScoreRewardUpdateCallback.End();
    }

    void OnDestroy()
    {
        removeEventListener();
    }

    void collectReward()
    {
        // Guards on the current state, so only an activated chest sends a request.
        if (_state == ChestState.Activate)
        {
            PlayerCellInvoker.PlayerRequestMentalScoreReward(Player.LocalPlayer, (uint)_msrs.ID);
        }
    }

    public void SetData(MentalScoreRewardStruct msrs)
    {
        _msrs = msrs;
        int rank = 0;
        // The Note text is parsed as the chest rank used in the icon name; non-numeric text falls
        // back to rank 0.
        if (int.TryParse(_msrs.Note, out rank))
        {
            chestRank = rank;
        }
        else
        {
            chestRank = 0;
        }

        
        pointNeed = _msrs.ID;

        updateView();

        isInited = true;
    }

    private void updateView()
    {
        UpdateChestState((uint)Player.LocalPlayer.Property.MentalScore.Value);
    }

    public void UpdateChestState(uint currentPoint)
    {
        // For example, with pointNeed 100 and score 100, an unclaimed chest becomes Activate and a
        // claimed one becomes Open; score 99 gives Close whether or not it was claimed.
        if (currentPoint >= _pointNeed)
        {
            if (isCollected)
            {
                chestState = ChestState.Open;
            }
            else
            {
                chestState = ChestState.Activate;
            }
        }
        else
        {
            chestState = ChestState.Close;
        }
    }

    public ChestState chestState
    {
        get { return _state; }
        set
        {            
            _state = value;
            spriteIcon.spriteName = getIconName();
            // Only Activate shows the shining effect; Close and Open both hide it.
            if (_state == ChestState.Close)
            {
                hideChestEffect();
            }
            else if (_state == ChestState.Activate)
            {
                showChestEffect();
            }
            else if (_state == ChestState.Open)
            {
                hideChestEffect();
            }
        }
    }

    public int chestRank { get; set; }

    public bool isCollected
    {
        get
        {
            // Before SetData there is no struct, so the chest counts as uncollected. A missing
            // reward-list entry also counts as uncollected, and only the value 1 means collected.
            if (_msrs == null)
            {
                return false;
            }

            ViStreamUInt32 streamID = new ViStreamUInt32((uint)_msrs.ID);
            ReceiveDataUInt32Property prop;
            Player.LocalPlayer.Property.MentalScoreRewardList.TryGetValue(streamID, out prop);
            if (prop != null)
            {
                return prop.Value == 1;
            }

            return false;
        }
    }

    private string getIconName()
    {
        // For example, rank 2 in state Activate gives "box_2_1".
        return string.Format("box_{0}_{1}", chestRank, (int)chestState);
    }

    private void showChestEffect()
    {
        NGUITools.SetActive(effectChestShining, true);
    }

    private void hideChestEffect()
    {
        NGUITools.SetActive(effectChestShining, false);
    }
}
